/*
 * Wraps one ChatMessageTO as field 1 of a protobuf message for alliance members. The nested
 * message may be null, and the copy, merge, write and size code each test for that. A null message
 * is skipped on write, counts as zero size and is left untouched on merge, while ReadFrom creates
 * the instance the first time the field appears and then reads into it.
 */
namespace snake.game.model
{
    #pragma warning disable 1591, 0612, 3021
    using pb = global::Google.Protobuf;

    /// <summary>
    ///Notification received by all alliance members to trigger when a player has sent a message the alliance
    /// </summary>
    public class MessageAllianceNotificationTO :
        pb::IMessage<MessageAllianceNotificationTO>,
        pb::IMessage,
        global::System.IEquatable<MessageAllianceNotificationTO>,
        pb::IDeepCloneable<MessageAllianceNotificationTO>
    {
        public ChatMessageTO message;
        #region Constructors
        public MessageAllianceNotificationTO()
        {
        }

        /// <summary>
        /// A null message stays null; otherwise the field is set from Cloner.Clone instead of being
        /// assigned other.message directly.
        /// </summary>
        public MessageAllianceNotificationTO(MessageAllianceNotificationTO other) : this()
        {
          if (other.message != null) {
            message = global::protobuf.Cloner.Clone(other.message);
          } else {
            message = null;
          }
        }

        public MessageAllianceNotificationTO Clone()
        {
            return new MessageAllianceNotificationTO(this);
        }

        public object CloneMessage()
        {
            return new MessageAllianceNotificationTO(this);
        }

        #endregion

        #region Equality
        public override bool Equals(object other) {
            return Equals(other as MessageAllianceNotificationTO);
        }

        public bool Equals(MessageAllianceNotificationTO other) {
            if (object.ReferenceEquals(other, null)) {
                return false;
            }
            if (object.ReferenceEquals(other, this)) {
                return true;
            }
            if (!global::protobuf.Comparator.Equals(message, other.message))
                return false;
            return true;
        }

        /// <summary>
        /// Starts at 1 and XORs in the nested message's hash only when one is present, so a wrapper
        /// with no message always hashes to 1.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if (message != null)
                hash ^= message.GetHashCode();
            return hash;
        }

        #endregion

        #region Merging
        /// <summary>
        /// Merges into the nested message, creating an empty one first if there is none. A null
        /// message in other leaves the current one as it is, including when the current one is
        /// null.
        /// </summary>
        public void MergeFrom(MessageAllianceNotificationTO other) {
            if (other == null) {
                return;
            }
            if (other.message != null) {
                if (message == null) {
                    message = new ChatMessageTO();
                }
                message.MergeFrom(other.message);
            }
        }

        #endregion

        #region Serialization
        /// <summary>
        /// An existing message is reused, so ReadMessage fills that same instance. A second field-1
        /// entry in the stream therefore goes into the same object instead of replacing it.
        /// </summary>
        public void ReadFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(pb::WireFormat.GetTagFieldNumber(tag)) {
              default:
                input.SkipLastField();
                break;
              case 1: {
                if (message == null) {
                  message = new global::snake.game.model.ChatMessageTO();
                }
                input.ReadMessage(message);
                break;
              }
            }
          }
        }

        public void WriteTo(pb::CodedOutputStream output) {
          if (message != null) {
            output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
            output.WriteMessage(message);
          }
        }

        /// <summary>
        /// Matches WriteTo: a null message adds nothing; otherwise the size is one tag byte plus
        /// whatever ComputeMessageSize reports for the nested message with its length prefix.
        /// </summary>
        public int CalculateSize() {
          int size = 0;
          if (message != null) {
            size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeMessageSize(message);
          }
          return size;
        }

        #endregion

    }

}
#pragma warning restore 1591, 0612
