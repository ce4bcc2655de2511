/*
 * Holds one integer setting, maxRoomNameSize, and moves it to and from the protobuf wire format as
 * field 1, a varint. Serialisation, size calculation and hashing all treat zero as the unset
 * default, so a zero value is never written and reads back as zero in a fresh instance.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  public class CoopConfig : pb::IMessage<CoopConfig> {
    public int maxRoomNameSize;

    public CoopConfig() {
    }

    public CoopConfig(CoopConfig other) : this() {
      maxRoomNameSize = other.maxRoomNameSize;
    }

    public CoopConfig Clone() {
      return new CoopConfig(this);
    }

    public object CloneMessage() {
      return new CoopConfig(this);
    }

    public override bool Equals(object other) {
      return Equals(other as CoopConfig);
    }

    public bool Equals(CoopConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (maxRoomNameSize != other.maxRoomNameSize) return false;
      return true;
    }

    public override int GetHashCode() {
      int h = 1;
      // Starting at 1 and XORing in only non-default fields keeps an all-default instance at hash
      // 1; e.g. maxRoomNameSize 5 gives 1 ^ 5 = 4.
      if (maxRoomNameSize != 0) h ^= maxRoomNameSize.GetHashCode();
      return h;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (maxRoomNameSize != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxRoomNameSize);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (maxRoomNameSize != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeInt32Size(maxRoomNameSize);
      }
      return size;
    }

    public void MergeFrom(CoopConfig other) {
      if (other == null) {
        return;
      }
      // Copies the value even when it is zero, so merging acts as a plain overwrite.
      maxRoomNameSize = other.maxRoomNameSize;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; field numbers other than 1
      // are skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            maxRoomNameSize = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}

#endregion
