/*
 * Carries one EditAllianceMemberRespStatus value as enum field 1, the type
 * RespPromoteAllianceMember also uses. NoError is skipped by GetHashCode, WriteTo and
 * CalculateSize, so a reply holding it hashes to 1 and measures 0 bytes.
 */
namespace snake.game.proto {
  public class RespRemoveAllianceMember : global::Google.Protobuf.IMessage<RespRemoveAllianceMember>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespRemoveAllianceMember>, global::Google.Protobuf.IDeepCloneable<RespRemoveAllianceMember> {
    public global::snake.game.proto.EditAllianceMemberRespStatus status = snake.game.proto.EditAllianceMemberRespStatus.NoError;

    public RespRemoveAllianceMember() { }
    public RespRemoveAllianceMember(RespRemoveAllianceMember other): this() {
      // The enum is a value type; assignment gives an independent copy.
      status = other.status;
    }
    public RespRemoveAllianceMember Clone() {return new RespRemoveAllianceMember(this);}
    public object CloneMessage() {return new RespRemoveAllianceMember(this);}
    public override bool Equals(object other) {return Equals(other as RespRemoveAllianceMember);}
    public bool Equals(RespRemoveAllianceMember other) {
      if (ReferenceEquals(other, null)) {return false;}
      if (ReferenceEquals(other, this)) {return true;}
      // Only status is compared; a null argument, or any other type passed through Equals(object),
      // gives false.
      if (status != other.status) {return false;}
      return true;
    }
    public override int GetHashCode() {
      int hash = 1;
      // XOR with the starting value 1 mixes in the enum hash for every status but NoError.
      if (status != snake.game.proto.EditAllianceMemberRespStatus.NoError) hash ^= status.GetHashCode();
      return hash;
    }
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // A success reply has an empty body. Readers get NoError by default.
      if (status != snake.game.proto.EditAllianceMemberRespStatus.NoError) {
        output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) status);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (status != snake.game.proto.EditAllianceMemberRespStatus.NoError) {
        // One tag byte, since field 1 as varint is byte 8, plus the enum's varint length: any
        // value from 1 to 127 totals 2 bytes.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }
    public void MergeFrom(RespRemoveAllianceMember other) {
      if (other == null) {
        return;
      }
      // The incoming status always wins, NoError included.
      status = other.status;
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 at end of input, which stops the loop.
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            // Field numbers other than 1 are skipped.
            input.SkipLastField();
            break;
          }
          case 1: {
            // A later field-1 record overwrites an earlier one; unnamed integers are kept by the
            // cast.
            status = (snake.game.proto.EditAllianceMemberRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}
