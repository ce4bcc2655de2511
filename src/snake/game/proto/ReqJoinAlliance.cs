/*
 * Carries one alliance id as protobuf string field 1, with hand-written encode, size, decode,
 * equality and copy methods over that single field.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request to join an alliance by id.
  /// </summary>
  public class ReqJoinAlliance : pb::IMessage<ReqJoinAlliance> {

    /// <summary>
    /// Null means the field is absent and is not written; an empty string is written as a present,
    /// zero-length field.
    /// </summary>
    public string id;

    public ReqJoinAlliance() {
    }

    public ReqJoinAlliance(ReqJoinAlliance other) : this() {
      id = other.id;
    }

    public ReqJoinAlliance Clone() {
      return new ReqJoinAlliance(this);
    }

    public object CloneMessage() {
      return new ReqJoinAlliance(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqJoinAlliance);
    }

    public bool Equals(global::snake.game.proto.ReqJoinAlliance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(id, other.id)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // Size is 1 tag byte plus the length varint and the UTF-8 bytes; a 5-byte id gives 1 + 1 + 5
      // = 7.
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqJoinAlliance other) {
      if (other == null) {
        return;
      }
      // Replaces id with other's value, null included.
      id = other.id;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          // Tag byte 10, from (1 << 3) | 2, lands here; any other field number is skipped by the
          // default branch.
          case 1: {
            id = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
