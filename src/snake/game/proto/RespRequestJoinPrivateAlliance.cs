/*
 * Carries a single RequestJoinPrivateAllianceRespStatus value, respStatus, as varint field 1. All
 * logic touches only that field: copying, merging and reading assign it, equality compares it, and
 * hashing, writing and sizing skip it when it holds NoError so those three agree.
 */
namespace snake.game.proto {
  /// <summary>
  /// Reply to a join request for a private alliance. NoError is the default and is left off
  /// the wire.
  /// </summary>
  public class RespRequestJoinPrivateAlliance : global::Google.Protobuf.IMessage<RespRequestJoinPrivateAlliance>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespRequestJoinPrivateAlliance>, global::Google.Protobuf.IDeepCloneable<RespRequestJoinPrivateAlliance> {
    public global::snake.game.proto.RequestJoinPrivateAllianceRespStatus respStatus = snake.game.proto.RequestJoinPrivateAllianceRespStatus.NoError;

    public RespRequestJoinPrivateAlliance() { }
    public RespRequestJoinPrivateAlliance(RespRequestJoinPrivateAlliance other): this() {
      // The enum is copied by value.
      respStatus = other.respStatus;
    }
    public RespRequestJoinPrivateAlliance Clone() {return new RespRequestJoinPrivateAlliance(this);}
    public object CloneMessage() {return new RespRequestJoinPrivateAlliance(this);}
    public override bool Equals(object other) {return Equals(other as RespRequestJoinPrivateAlliance);}
    public bool Equals(RespRequestJoinPrivateAlliance other) {
      // A null argument, or a different type reaching Equals(object), is unequal.
      if (ReferenceEquals(other, null)) {return false;}
      if (ReferenceEquals(other, this)) {return true;}
      if (respStatus != other.respStatus) {return false;}
      return true;
    }
    public override int GetHashCode() {
      int hash = 1;
      // The default adds nothing to the hash, so a reply holding NoError hashes to 1.
      if (respStatus != snake.game.proto.RequestJoinPrivateAllianceRespStatus.NoError) hash ^= respStatus.GetHashCode();
      return hash;
    }
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // NoError produces an empty message. Any other value costs a one-byte tag plus a
      // varint.
      if (respStatus != snake.game.proto.RequestJoinPrivateAllianceRespStatus.NoError) {
        output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) respStatus);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (respStatus != snake.game.proto.RequestJoinPrivateAllianceRespStatus.NoError) {
        // Must match WriteTo byte for byte: tag 8 is one byte and ComputeEnumSize gives the varint
        // length, so value 1 totals 2 bytes and a negative value 11.
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) respStatus);
      }
      return size;
    }
    public void MergeFrom(RespRequestJoinPrivateAlliance other) {
      if (other == null) {
        return;
      }
      // Other's respStatus replaces this one unconditionally, so merging a NoError reply resets
      // this one to NoError.
      respStatus = other.respStatus;
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      // Each pass reads one tag; a 0 tag marks the end of input and ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            // Unrecognised fields are skipped so the rest of the input still decodes.
            input.SkipLastField();
            break;
          }
          case 1: {
            // When field 1 repeats, the last value is kept; the cast preserves integers with no
            // named member so they are written back unchanged.
            respStatus = (snake.game.proto.RequestJoinPrivateAllianceRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}
