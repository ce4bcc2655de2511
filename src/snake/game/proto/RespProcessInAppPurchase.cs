namespace snake.game.proto {
  /// <summary>
  /// In-app purchase outcome with a single enum in field 1. NoError is the default and is
  /// never written.
  /// </summary>
  public class RespProcessInAppPurchase : global::Google.Protobuf.IMessage<RespProcessInAppPurchase>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespProcessInAppPurchase>, global::Google.Protobuf.IDeepCloneable<RespProcessInAppPurchase> {
    public global::snake.game.proto.ProcessInAppPurchaseRespStatus status = snake.game.proto.ProcessInAppPurchaseRespStatus.NoError;

    public RespProcessInAppPurchase() { }
    public RespProcessInAppPurchase(RespProcessInAppPurchase other): this() {
      status = other.status;
    }
    public RespProcessInAppPurchase Clone() {return new RespProcessInAppPurchase(this);}
    public object CloneMessage() {return new RespProcessInAppPurchase(this);}
    public override bool Equals(object other) {return Equals(other as RespProcessInAppPurchase);}
    public bool Equals(RespProcessInAppPurchase other) {
      if (ReferenceEquals(other, null)) {return false;}
      if (ReferenceEquals(other, this)) {return true;}
      if (status != other.status) {return false;}
      return true;
    }
    public override int GetHashCode() {
      int hash = 1;
      // A default status adds nothing to the hash, so any message holding NoError hashes
      // to 1.
      if (status != snake.game.proto.ProcessInAppPurchaseRespStatus.NoError) hash ^= status.GetHashCode();
      return hash;
    }
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      // When the status is NoError the body is zero bytes long, and reading zero bytes
      // restores that default.
      if (status != snake.game.proto.ProcessInAppPurchaseRespStatus.NoError) {
        output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) status);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (status != snake.game.proto.ProcessInAppPurchaseRespStatus.NoError) {
        size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }
    public void MergeFrom(RespProcessInAppPurchase other) {
      if (other == null) {
        return;
      }
      // Merging always overwrites, so the status from the last merged message wins.
      status = other.status;
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            input.SkipLastField();
            break;
          }
          case 1: {
            // The value is cast directly, so an unknown number on the wire survives as an
            // undefined enum value.
            status = (snake.game.proto.ProcessInAppPurchaseRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}
