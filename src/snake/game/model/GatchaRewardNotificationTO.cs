/*
 * Wraps a single gacha id in a protobuf message under field number 2, not 1. WriteTo,
 * CalculateSize and ReadFrom all use that number, so a field 1 in incoming data is skipped.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  public class GatchaRewardNotificationTO : pb::IMessage<GatchaRewardNotificationTO>, pb::IMessage, IEquatable<GatchaRewardNotificationTO>, pb::IDeepCloneable<GatchaRewardNotificationTO> {
    public string gatchaId;

    public GatchaRewardNotificationTO() {
    }

    /// <summary>
    /// Copying the string reference is enough, since strings are immutable.
    /// </summary>
    public GatchaRewardNotificationTO(GatchaRewardNotificationTO other) : this() {
      gatchaId = other.gatchaId;
    }

    public GatchaRewardNotificationTO Clone() {
      return new GatchaRewardNotificationTO(this);
    }

    public object CloneMessage() {
      return new GatchaRewardNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as GatchaRewardNotificationTO);
    }

    public bool Equals(GatchaRewardNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(gatchaId, other.gatchaId)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Hashes to 1 when the id is null or empty; otherwise the result is 1 XOR the id's hash.
      int hash = 1;
      if (gatchaId != null && gatchaId.Length != 0) hash ^= gatchaId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Only a null id is omitted; an empty id is written as its tag plus a zero length.
      if (gatchaId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(gatchaId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (gatchaId != null) {
        // Field 2 with the length-delimited type encodes as tag 18, which is one byte, hence the
        // 1.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(gatchaId);
      }
      return size;
    }

    public void MergeFrom(GatchaRewardNotificationTO other) {
      if (other == null) {
        return;
      }
      // Overwrites even with null, clearing an id set earlier.
      gatchaId = other.gatchaId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;

          case 2: {
            gatchaId = input.ReadString();
            break;
          }

        }
      }
    }

  }
}
