/*
 * Holds a gacha id and an end time in milliseconds as a two-field protobuf message. WriteTo,
 * CalculateSize and ReadFrom share field numbers 1 and 2, and ReadFrom skips any other field
 * number.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  public class FreeGachaTO : pb::IMessage<FreeGachaTO>, pb::IMessage, IEquatable<FreeGachaTO>, pb::IDeepCloneable<FreeGachaTO> {
    public string gatchaId;
    public long endTimeMS;

    public FreeGachaTO() {
    }

    public FreeGachaTO(FreeGachaTO other) : this() {
      gatchaId = other.gatchaId;
      endTimeMS = other.endTimeMS;
    }

    public FreeGachaTO Clone() {
      return new FreeGachaTO(this);
    }

    public object CloneMessage() {
      return new FreeGachaTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as FreeGachaTO);
    }

    public bool Equals(FreeGachaTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(gatchaId, other.gatchaId)) return false;
      if (endTimeMS != other.endTimeMS) return false;
      return true;
    }

    public override int GetHashCode() {
      // XOR of the non-default fields on a base of 1; an absent id together with a zero end time
      // leaves the hash at 1.
      int hash = 1;
      if (gatchaId != null && gatchaId.Length != 0) hash ^= gatchaId.GetHashCode();
      if (endTimeMS != 0L) hash ^= endTimeMS.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (gatchaId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(gatchaId);
      }
      // A zero end time is omitted, so it reads back as the default 0.
      if (endTimeMS != 0L) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt64(endTimeMS);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (gatchaId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(gatchaId);
      }
      if (endTimeMS != 0L) {
        // This is the varint size of the signed value: 300 takes 2 bytes, giving 1 + 2 = 3, while
        // any negative value takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(endTimeMS);
      }
      return size;
    }

    /// <summary>
    /// Overwrites both fields even when other holds null or 0.
    /// </summary>
    public void MergeFrom(FreeGachaTO other) {
      if (other == null) {
        return;
      }
      gatchaId = other.gatchaId;
      endTimeMS = other.endTimeMS;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers are skipped, and the loop carries on with the next tag.
          default:
            input.SkipLastField();
            break;

          case 1: {
            gatchaId = input.ReadString();
            break;
          }

          case 2: {
            endTimeMS = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
