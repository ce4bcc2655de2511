/*
 * Carries one enum, status, as field 1, using the same EditAllianceMemberRespStatus type as
 * RespRemoveAllianceMember. Hashing, writing and sizing all treat NoError as absent, so those
 * three stay consistent with each other, and reading overwrites status with each field-1 value it
 * finds.
 */
namespace snake.game.proto {
  /// <summary>
  /// Outcome of promoting an alliance member. Field 1 is omitted when the status is
  /// NoError.
  /// </summary>
  public class RespPromoteAllianceMember : global::Google.Protobuf.IMessage<RespPromoteAllianceMember>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespPromoteAllianceMember>, global::Google.Protobuf.IDeepCloneable<RespPromoteAllianceMember> {
    public global::snake.game.proto.EditAllianceMemberRespStatus status = snake.game.proto.EditAllianceMemberRespStatus.NoError;

    public RespPromoteAllianceMember() { }
    public RespPromoteAllianceMember(RespPromoteAllianceMember other): this() {
      // An enum is a value type, so plain assignment copies it.
      status = other.status;
    }
    public RespPromoteAllianceMember Clone() {return new RespPromoteAllianceMember(this);}
    public object CloneMessage() {return new RespPromoteAllianceMember(this);}
    public override bool Equals(object other) {return Equals(other as RespPromoteAllianceMember);}
    public bool Equals(RespPromoteAllianceMember other) {
      if (ReferenceEquals(other, null)) {return false;}
      // Equals(object) passes null for any other type, so a mismatched type compares unequal here.
      if (ReferenceEquals(other, this)) {return true;}
      if (status != other.status) {return false;}
      return true;
    }
    public override int GetHashCode() {
      int hash = 1;
      // A NoError reply adds nothing and hashes to 1; any other status XORs its enum hash into
      // that 1.
      if (status != snake.game.proto.EditAllianceMemberRespStatus.NoError) hash ^= status.GetHashCode();
      return hash;
    }
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // Success writes zero bytes, and reading zero bytes restores NoError.
      if (status != snake.game.proto.EditAllianceMemberRespStatus.NoError) {
        output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) status);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (status != snake.game.proto.EditAllianceMemberRespStatus.NoError) {
        // The tag for field 1 as varint is byte 8, so the field costs one tag byte plus the
        // varint: status 3 totals 2 bytes.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }
    public void MergeFrom(RespPromoteAllianceMember other) {
      if (other == null) {
        return;
      }
      // Other's status replaces this one whatever its value, NoError included.
      status = other.status;
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      // Reading stops when ReadTag returns 0 at end of input; if field 1 appears twice, the later
      // value wins.
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            // Unknown fields are skipped rather than rejected.
            input.SkipLastField();
            break;
          }
          case 1: {
            // Integer values without a named member survive the cast and are written back
            // unchanged by WriteTo.
            status = (snake.game.proto.EditAllianceMemberRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}
