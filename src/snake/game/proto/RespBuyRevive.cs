/*
 * Response message with no fields: it serializes to zero bytes, any two non-null instances are
 * equal, and reading consumes and discards every field in the stream.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespBuyRevive : Google.Protobuf.IMessage<RespBuyRevive>, Google.Protobuf.IMessage, System.IEquatable<RespBuyRevive>, Google.Protobuf.IDeepCloneable<RespBuyRevive> {
	
	  public RespBuyRevive() {
	  }
	
	  public RespBuyRevive(RespBuyRevive other) : this() {
	  }
	
	  public RespBuyRevive Clone() {
	    return new RespBuyRevive(this);
	  }
	
	  public object CloneMessage() {
	    return new RespBuyRevive(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespBuyRevive);
	  }
	
	  /// <summary>
	  /// There are no fields to compare, so any non-null instance counts as equal, which matches
	  /// the constant hash of 1 below.
	  /// </summary>
	  public bool Equals(RespBuyRevive other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    return true;
	  }
	
	  public override int GetHashCode() {
	    int hash = 1;
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    return size;
	  }
	
	  public void MergeFrom(RespBuyRevive other) {
	    if (other == null) {
	      return;
	    }
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    // Every tag falls to the default branch, so each field present is skipped until ReadTag
	    // returns 0.
	    while ((tag = input.ReadTag()) != 0) {
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	      }
	    }
	  }
	}
	
}
