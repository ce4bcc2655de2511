/*
 * Carries the old and new leader of an alliance, by id and by name, as four string fields of a
 * protobuf message. WriteTo writes each non-null string with a one-byte tag in field order 1 to 4,
 * and CalculateSize counts the same bytes. ReadFrom assigns the strings back by field number and
 * skips unknown ones. Equality, hashing, cloning and merging all cover all four fields.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace snake.game.model {
  /// <summary>
  /// Notification sent by the server when a leader transfer its ownership to another member of the alliance to all alliance members.
  /// </summary>
  public class TransferAllianceOwnerMessageNotificationTO : pb::IMessage<TransferAllianceOwnerMessageNotificationTO>, pb::IMessage, IEquatable<TransferAllianceOwnerMessageNotificationTO>, pb::IDeepCloneable<TransferAllianceOwnerMessageNotificationTO> {

    /// <summary>
    /// Identifier of the old leader that transfers its ownership to another member.
    /// </summary>
		public string oldLeaderId;

    /// <summary>
    /// Identifier of the new alliance leader.
    /// </summary>
		public string newLeaderId;
    
    /// <summary>
    /// Name of the old leader that transfers its ownership to another member.
    /// </summary>
		public string oldLeaderName;

    /// <summary>
    /// Name of the new alliance leader.
    /// </summary>
		public string newLeaderName;

    public TransferAllianceOwnerMessageNotificationTO() {
    }

    /// <summary>
    /// Strings are immutable, so assigning the references yields a copy that changes independently
    /// of other.
    /// </summary>
    public TransferAllianceOwnerMessageNotificationTO(TransferAllianceOwnerMessageNotificationTO other) : this() {
      oldLeaderId = other.oldLeaderId;
      newLeaderId = other.newLeaderId;
      oldLeaderName = other.oldLeaderName;
      newLeaderName = other.newLeaderName;
    }

    public TransferAllianceOwnerMessageNotificationTO Clone() {
      return new TransferAllianceOwnerMessageNotificationTO(this);
    }

    public object CloneMessage() {
      return new TransferAllianceOwnerMessageNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TransferAllianceOwnerMessageNotificationTO);
    }

    /// <summary>
    /// Returns false for null before the self-check, then requires all four strings to match under
    /// protobuf.Comparator, stopping at the first mismatch.
    /// </summary>
    public bool Equals(TransferAllianceOwnerMessageNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(oldLeaderId, other.oldLeaderId)) return false;
      if (!protobuf.Comparator.Equals(newLeaderId, other.newLeaderId)) return false;
      if (!protobuf.Comparator.Equals(oldLeaderName, other.oldLeaderName)) return false;
      if (!protobuf.Comparator.Equals(newLeaderName, other.newLeaderName)) return false;
      return true;
    }

    /// <summary>
    /// XOR makes field order irrelevant to the hash, and equal strings in two fields cancel. A
    /// transfer where oldLeaderName equals newLeaderName hashes as if both names were unset.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (oldLeaderId != null && oldLeaderId.Length != 0) hash ^= oldLeaderId.GetHashCode();
      if (newLeaderId != null && newLeaderId.Length != 0) hash ^= newLeaderId.GetHashCode();
      if (oldLeaderName != null && oldLeaderName.Length != 0) hash ^= oldLeaderName.GetHashCode();
      if (newLeaderName != null && newLeaderName.Length != 0) hash ^= newLeaderName.GetHashCode();
      return hash;
    }

    /// <summary>
    /// An empty string passes the null test and is written as a tag plus a zero length, two bytes
    /// in all. On reading it comes back as empty, while a null field is left out and stays null.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (oldLeaderId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(oldLeaderId);
      }
      if (newLeaderId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(newLeaderId);
      }
      if (oldLeaderName != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(oldLeaderName);
      }
      if (newLeaderName != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(newLeaderName);
      }
    }

    /// <summary>
    /// Must use the same null tests as WriteTo, or the computed size would disagree with the bytes
    /// written. For example, a newLeaderName of 4 ASCII characters adds 1 + 1 + 4 = 6.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (oldLeaderId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(oldLeaderId);
      }
      if (newLeaderId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(newLeaderId);
      }
      if (oldLeaderName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(oldLeaderName);
      }
      if (newLeaderName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(newLeaderName);
      }
      return size;
    }

    /// <summary>
    /// Replaces every field, so nulls in other clear this instance; only a null argument makes this
    /// call do nothing.
    /// </summary>
    public void MergeFrom(TransferAllianceOwnerMessageNotificationTO other) {
      if (other == null) {
        return;
      }
      oldLeaderId = other.oldLeaderId;
      newLeaderId = other.newLeaderId;
      oldLeaderName = other.oldLeaderName;
      newLeaderName = other.newLeaderName;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Each tag's field number picks the target field, and a repeated field keeps its last value.
      // SkipLastField consumes any other field so that reading continues.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            oldLeaderId = input.ReadString();
            break;
          }
          case 2: {
            newLeaderId = input.ReadString();
            break;
          }
          case 3: {
            oldLeaderName = input.ReadString();
            break;
          }
          case 4: {
            newLeaderName = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
