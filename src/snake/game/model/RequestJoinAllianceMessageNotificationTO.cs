/*
 * Reports a join request's player and status as a protobuf message with two strings and one enum.
 * A string is written whenever it is non-null, and the status only when it is non-zero.
 * CalculateSize applies the same tests, so the two agree, and ReadFrom restores fields 1 to 3
 * while skipping any others. Cloning and MergeFrom both copy all three fields outright.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace snake.game.model {
  /// <summary>
  /// Notification sent by the server when a join request has been received or changed in status.
  /// </summary>
  public class RequestJoinAllianceMessageNotificationTO : pb::IMessage<RequestJoinAllianceMessageNotificationTO>, pb::IMessage, IEquatable<RequestJoinAllianceMessageNotificationTO>, pb::IDeepCloneable<RequestJoinAllianceMessageNotificationTO> {

    /// <summary>
    /// Identifier of the player that makes the request.
    /// </summary>
		public string playerId;
    
    /// <summary>
    /// Request status.
    /// </summary>
		public JoinAllianceRequestStatus requestStatus;

    /// <summary>
    /// Name of the player that makes the request.
    /// </summary>
		public string playerName;

    public RequestJoinAllianceMessageNotificationTO() {
    }

    public RequestJoinAllianceMessageNotificationTO(RequestJoinAllianceMessageNotificationTO other) : this() {
      playerId = other.playerId;
      requestStatus = other.requestStatus;
      playerName = other.playerName;
    }

    public RequestJoinAllianceMessageNotificationTO Clone() {
      return new RequestJoinAllianceMessageNotificationTO(this);
    }

    public object CloneMessage() {
      return new RequestJoinAllianceMessageNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RequestJoinAllianceMessageNotificationTO);
    }

    public bool Equals(RequestJoinAllianceMessageNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(playerId, other.playerId)) return false;
      if (requestStatus != other.requestStatus) return false;
      if (!protobuf.Comparator.Equals(playerName, other.playerName)) return false;
      return true;
    }

    /// <summary>
    /// The status is hashed only when non-zero, matching how it is left off the wire, so a zero
    /// status and a missing one hash the same.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
      if (requestStatus != 0) hash ^= requestStatus.GetHashCode();
      if (playerName != null && playerName.Length != 0) hash ^= playerName.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (playerId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerId);
      }
      // A zero status is omitted, so after a round trip it reads back as the default zero value.
      // Any other value is written as its integer after the tag byte (2 << 3) | 0 = 16.
      if (requestStatus != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) requestStatus);
      }
      if (playerName != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerName);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (playerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerId);
      }
      // An enum's size is the size of its integer varint, so a status of 1 adds 1 + 1 = 2 bytes.
      if (requestStatus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) requestStatus);
      }
      if (playerName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerName);
      }
      return size;
    }

    /// <summary>
    /// A null argument is ignored; otherwise every field is replaced, even by null or a zero
    /// status.
    /// </summary>
    public void MergeFrom(RequestJoinAllianceMessageNotificationTO other) {
      if (other == null) {
        return;
      }
      playerId = other.playerId;
      requestStatus = other.requestStatus;
      playerName = other.playerName;
    }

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
            // The cast keeps whatever integer was read, so a value with no named member in
            // JoinAllianceRequestStatus is stored without error.
            requestStatus = (global::snake.game.model.JoinAllianceRequestStatus) input.ReadEnum();
            break;
          }
          case 3: {
            playerName = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
