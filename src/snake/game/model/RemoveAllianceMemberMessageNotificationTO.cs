/*
 * Carries who removed whom from an alliance as four optional strings in the protobuf wire format.
 * WriteTo and CalculateSize apply the same null test to each field, so the reported size equals
 * the bytes written; an empty string is still written, unlike a null one. ReadFrom fills fields 1
 * to 4 by number and skips others. Equals and GetHashCode cover the four strings, and the copy
 * constructor backs both Clone and CloneMessage.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace snake.game.model {
  /// <summary>
  /// Notification sent by the server when a member of the alliance is removed by an admin or the leader.
  /// </summary>
  public class RemoveAllianceMemberMessageNotificationTO : pb::IMessage<RemoveAllianceMemberMessageNotificationTO>, pb::IMessage, IEquatable<RemoveAllianceMemberMessageNotificationTO>, pb::IDeepCloneable<RemoveAllianceMemberMessageNotificationTO> {

    /// <summary>
    /// Identifier of the removing player.
    /// </summary>
		public string removingPlayerId;

    /// <summary>
    /// Identifier of the player that is removed from the alliance.
    /// </summary>
		public string removedPlayerId;

    /// <summary>
    /// Name of the removing player.
    /// </summary>
		public string removingPlayerName;

    /// <summary>
    /// Name of the player that is removed from the alliance.
    /// </summary>
		public string removedPlayerName;

    public RemoveAllianceMemberMessageNotificationTO() {
    }

    public RemoveAllianceMemberMessageNotificationTO(RemoveAllianceMemberMessageNotificationTO other) : this() {
      removingPlayerId = other.removingPlayerId;
      removedPlayerId = other.removedPlayerId;
      removingPlayerName = other.removingPlayerName;
      removedPlayerName = other.removedPlayerName;
    }

    public RemoveAllianceMemberMessageNotificationTO Clone() {
      return new RemoveAllianceMemberMessageNotificationTO(this);
    }

    public object CloneMessage() {
      return new RemoveAllianceMemberMessageNotificationTO(this);
    }

    /// <summary>
    /// The as cast turns null, or any object of another type, into null, which the typed overload
    /// rejects.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as RemoveAllianceMemberMessageNotificationTO);
    }

    /// <summary>
    /// The reference check is only a shortcut; otherwise all four strings must match under
    /// protobuf.Comparator, and the first mismatch returns false.
    /// </summary>
    public bool Equals(RemoveAllianceMemberMessageNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(removingPlayerId, other.removingPlayerId)) return false;
      if (!protobuf.Comparator.Equals(removedPlayerId, other.removedPlayerId)) return false;
      if (!protobuf.Comparator.Equals(removingPlayerName, other.removingPlayerName)) return false;
      if (!protobuf.Comparator.Equals(removedPlayerName, other.removedPlayerName)) return false;
      return true;
    }

    /// <summary>
    /// Null and empty strings are both skipped, so they hash alike. Because XOR cancels, a
    /// notification where removingPlayerId equals removedPlayerId hashes as if neither id were set.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (removingPlayerId != null && removingPlayerId.Length != 0) hash ^= removingPlayerId.GetHashCode();
      if (removedPlayerId != null && removedPlayerId.Length != 0) hash ^= removedPlayerId.GetHashCode();
      if (removingPlayerName != null && removingPlayerName.Length != 0) hash ^= removingPlayerName.GetHashCode();
      if (removedPlayerName != null && removedPlayerName.Length != 0) hash ^= removedPlayerName.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes follow field numbers 1 to 4, and each tag is one byte; for example, field 3
    /// length-delimited is (3 &lt;&lt; 3) | 2 = 26.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (removingPlayerId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(removingPlayerId);
      }
      if (removedPlayerId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(removedPlayerId);
      }
      if (removingPlayerName != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(removingPlayerName);
      }
      if (removedPlayerName != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(removedPlayerName);
      }
    }

    /// <summary>
    /// Each present string costs one tag byte plus its length prefix and its UTF-8 bytes, so an id
    /// of 10 ASCII characters adds 1 + 1 + 10 = 12.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (removingPlayerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(removingPlayerId);
      }
      if (removedPlayerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(removedPlayerId);
      }
      if (removingPlayerName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(removingPlayerName);
      }
      if (removedPlayerName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(removedPlayerName);
      }
      return size;
    }

    /// <summary>
    /// A null argument leaves this instance unchanged. Otherwise all four fields are overwritten,
    /// even with null, so merging an empty message clears this one.
    /// </summary>
    public void MergeFrom(RemoveAllianceMemberMessageNotificationTO other) {
      if (other == null) {
        return;
      }
      removingPlayerId = other.removingPlayerId;
      removedPlayerId = other.removedPlayerId;
      removingPlayerName = other.removingPlayerName;
      removedPlayerName = other.removedPlayerName;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of input, and a later occurrence of a field
      // replaces an earlier one.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            removingPlayerId = input.ReadString();
            break;
          }
          case 2: {
            removedPlayerId = input.ReadString();
            break;
          }
          case 3: {
            removingPlayerName = input.ReadString();
            break;
          }
          case 4: {
            removedPlayerName = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
