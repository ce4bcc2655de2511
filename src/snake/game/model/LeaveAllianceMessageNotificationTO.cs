/*
 * Carries the id and name of a player leaving an alliance as a protobuf message with two string
 * fields. ReadFrom fills both fields by number. WriteTo and CalculateSize apply the same null
 * check to decide what goes out, and Equals and GetHashCode work on the two strings.
 */
namespace snake.game.model
{
    #pragma warning disable 1591, 0612, 3021
    using pb = global::Google.Protobuf;

    /// <summary>
    ///This notification is sent to other members of the alliance when a player leaves the alliance.
    /// </summary>
    public class LeaveAllianceMessageNotificationTO :
        pb::IMessage<LeaveAllianceMessageNotificationTO>,
        pb::IMessage,
        global::System.IEquatable<LeaveAllianceMessageNotificationTO>,
        pb::IDeepCloneable<LeaveAllianceMessageNotificationTO>
    {
        /// <summary>
        /// Field 1, where null means not set and is not written, while an empty string is still
        /// written as a zero-length value.
        /// </summary>
        public string playerId;

        public string playerName;
        #region Constructors
        public LeaveAllianceMessageNotificationTO()
        {
        }

        public LeaveAllianceMessageNotificationTO(LeaveAllianceMessageNotificationTO other) : this()
        {
            playerId = other.playerId;
            playerName = other.playerName;
        }

        public LeaveAllianceMessageNotificationTO Clone()
        {
            return new LeaveAllianceMessageNotificationTO(this);
        }

        public object CloneMessage()
        {
            return new LeaveAllianceMessageNotificationTO(this);
        }

        #endregion

        #region Equality
        public override bool Equals(object other) {
            return Equals(other as LeaveAllianceMessageNotificationTO);
        }

        /// <summary>
        /// Returns false for null and true for the same instance, and only then compares the two
        /// strings one by one through Comparator.
        /// </summary>
        public bool Equals(LeaveAllianceMessageNotificationTO other) {
            if (object.ReferenceEquals(other, null)) {
                return false;
            }
            if (object.ReferenceEquals(other, this)) {
                return true;
            }
            if (!global::protobuf.Comparator.Equals(playerId, other.playerId))
                return false;
            if (!global::protobuf.Comparator.Equals(playerName, other.playerName))
                return false;
            return true;
        }

        /// <summary>
        /// XORs the hash of each non-empty string into a start value of 1. Null and empty strings
        /// both leave the hash unchanged, so they count the same here even though WriteTo writes
        /// one and skips the other.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if (playerId != null && playerId.Length != 0)
                hash ^= playerId.GetHashCode();
            if (playerName != null && playerName.Length != 0)
                hash ^= playerName.GetHashCode();
            return hash;
        }

        #endregion

        #region Merging
        /// <summary>
        /// Both fields are assigned from other even when they are null there, so a merge can clear
        /// an id or name that was already set.
        /// </summary>
        public void MergeFrom(LeaveAllianceMessageNotificationTO other) {
            if (other == null) {
                return;
            }
            playerId = other.playerId;
            playerName = other.playerName;
        }

        #endregion

        #region Serialization
        /// <summary>
        /// Reads until ReadTag returns 0. Fields 1 and 2 are read as strings whatever wire type
        /// their tag carries, and any other field number is skipped.
        /// </summary>
        public void ReadFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(pb::WireFormat.GetTagFieldNumber(tag)) {
              default:
                input.SkipLastField();
                break;
              case 1: {
                playerId = input.ReadString();
                break;
              }
              case 2: {
                playerName = input.ReadString();
                break;
              }
            }
          }
        }

        public void WriteTo(pb::CodedOutputStream output) {
          if (playerId != null) {
            output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
            output.WriteString(playerId);
          }
          if (playerName != null) {
            output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
            output.WriteString(playerName);
          }
        }

        /// <summary>
        /// Follows the null checks in WriteTo. For playerId "ab" this adds one tag byte, one length
        /// byte and two data bytes, 4 bytes in total.
        /// </summary>
        public int CalculateSize() {
          int size = 0;
          if (playerId != null) {
            size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeStringSize(playerId);
          }
          if (playerName != null) {
            size += pb::CodedOutputStream.ComputeTagSize(2) + pb::CodedOutputStream.ComputeStringSize(playerName);
          }
          return size;
        }

        #endregion

    }

}
#pragma warning restore 1591, 0612
