/*
 * Pairs an integer key (field 1) with a count (field 2), both int32 varints that are left out when
 * zero. Each method treats the two fields the same way. MergeFrom and a repeated field on the wire
 * both overwrite with the newer value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  #region Messages
  public class LagHistogramTO : pb::IMessage<LagHistogramTO> {
    public int key = 0;
    /// <summary>
    /// Nothing here limits either value; negative numbers are accepted and cost 10 varint bytes
    /// each on the wire.
    /// </summary>
    public int count = 0;

    public LagHistogramTO() {
    }

    public LagHistogramTO(LagHistogramTO other): this() {
      key = other.key;
      count = other.count;
    }

    public LagHistogramTO Clone() {
      return new LagHistogramTO(this);
    }

    public object CloneMessage() {
      return new LagHistogramTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as LagHistogramTO);
    }

    public bool Equals(LagHistogramTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (key != other.key) return false;
      if (count != other.count) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Zero fields leave the hash unchanged, matching WriteTo, which also skips them.
      if (key != 0) hash ^= key.GetHashCode();
      if (count != 0) hash ^= count.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // A zero key is not written, so a reader sees it as absent and leaves key at its default of
      // 0.
      if (key != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(key);
      }
      if (count != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(count);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (key != 0) {
        // key = 5 with count = 0 gives 1 + 1 = 2 bytes; key = 200 alone gives 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(key);
      }
      if (count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(count);
      }
      return size;
    }

    public void MergeFrom(LagHistogramTO other) {
      if (other == null) {
        return;
      }
      // Both values are copied even when zero, replacing what this instance held.
      key = other.key;
      count = other.count;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Any field other than 1 or 2 is skipped and dropped.
            input.SkipLastField();
            break;
          case 1: {
            key = input.ReadInt32();
            break;
          }
          case 2: {
            count = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
