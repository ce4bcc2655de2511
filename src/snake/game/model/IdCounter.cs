/*
 * Pairs a string id with an int count as a protobuf message with fields 1 and 2. ReadFrom undoes
 * WriteTo, and CalculateSize predicts its byte count.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  public class IdCounter : pb::IMessage<IdCounter>, pb::IMessage, IEquatable<IdCounter>, pb::IDeepCloneable<IdCounter> {
    public string id;
    public int count;

    public IdCounter() {
    }

    /// <summary>
    /// Copies both fields; the string reference can be shared because strings are immutable.
    /// </summary>
    public IdCounter(IdCounter other) : this() {
      id = other.id;
      count = other.count;
    }

    public IdCounter Clone() {
      return new IdCounter(this);
    }

    public object CloneMessage() {
      return new IdCounter(this);
    }

    public override bool Equals(object other) {
      return Equals(other as IdCounter);
    }

    public bool Equals(IdCounter other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (count != other.count) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Base 1 XOR the hash of each non-default field; a null or empty id with a count of 0 leaves
      // the hash at 1.
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (count != 0) hash ^= count.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // An empty id is still written; only null is left out.
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (count != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(count);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (count != 0) {
        // Int32 varints sign-extend, so a count of 5 sizes to 1 + 1 = 2, while a count of -1 sizes
        // to 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(count);
      }
      return size;
    }

    public void MergeFrom(IdCounter other) {
      if (other == null) {
        return;
      }
      // Overwrites both fields even when other holds null or 0.
      id = other.id;
      count = other.count;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;

          case 1: {
            // If field 1 or 2 appears more than once in the input, the last value read is kept.
            id = input.ReadString();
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
}
