/*
 * Asks for one alliance by id, with a bool flag on field 2. A false flag and a null id are left
 * out of the encoding. For example, a request for id "x" without the flag is 3 bytes, and setting
 * the flag makes it 5.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqGetAlliance : pb::IMessage<ReqGetAlliance> {
    


    public string id;

    /// <summary>
    /// False is never sent, so a reader that gets no field 2 keeps false. A true flag costs one tag
    /// byte plus one value byte.
    /// </summary>
    public bool withNumberOfOnlineMembers;

    public ReqGetAlliance() {
    }

    public ReqGetAlliance(ReqGetAlliance other) : this() {
      id = other.id;
      withNumberOfOnlineMembers = other.withNumberOfOnlineMembers;
    }

    public ReqGetAlliance Clone() {
      return new ReqGetAlliance(this);
    }

    public object CloneMessage() {
      return new ReqGetAlliance(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetAlliance);
    }

    public bool Equals(global::snake.game.proto.ReqGetAlliance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (withNumberOfOnlineMembers != other.withNumberOfOnlineMembers) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      // Only a true flag changes the hash, so an all-default message stays at 1.
      if (withNumberOfOnlineMembers != false) hash ^= withNumberOfOnlineMembers.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (withNumberOfOnlineMembers != false) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteBool(withNumberOfOnlineMembers);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (withNumberOfOnlineMembers != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(withNumberOfOnlineMembers);
      }
      return size;
    }

    /// <summary>
    /// Both fields are overwritten from other, so merging in a message whose flag is false clears a
    /// true flag here.
    /// </summary>
    public void MergeFrom(global::snake.game.proto.ReqGetAlliance other) {
      if (other == null) {
        return;
      }
      id = other.id;
      withNumberOfOnlineMembers = other.withNumberOfOnlineMembers;
    }

    /// <summary>
    /// Unknown field numbers are skipped, and a field that appears more than once keeps its last
    /// value.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            withNumberOfOnlineMembers = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
