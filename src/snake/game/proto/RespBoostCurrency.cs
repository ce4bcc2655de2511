/*
 * Holds one optional nested BoostedCurrentyTO and implements the Google.Protobuf message contract
 * by hand. A null field means the field is absent, so writing, sizing, hashing and merging all
 * skip it. CalculateSize and WriteTo must agree on which bytes are emitted, and ReadFrom reads the
 * same field number back. Clone and CloneMessage both go through the copy constructor.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespBoostCurrency : Google.Protobuf.IMessage<RespBoostCurrency>, Google.Protobuf.IMessage, System.IEquatable<RespBoostCurrency>, Google.Protobuf.IDeepCloneable<RespBoostCurrency> {
	
	  public snake.game.model.BoostedCurrentyTO currencyBoostTO;
	
	  public RespBoostCurrency() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null. The nested value is taken from
	  /// Cloner.Clone rather than assigned directly from other.
	  /// </summary>
	  public RespBoostCurrency(RespBoostCurrency other) : this() {
	    if (other.currencyBoostTO != null) {
	      currencyBoostTO = protobuf.Cloner.Clone<snake.game.model.BoostedCurrentyTO>(other.currencyBoostTO);
	    } else {
      currencyBoostTO = null;
	    }
	  }
	
	  public RespBoostCurrency Clone() {
	    return new RespBoostCurrency(this);
	  }
	
	  public object CloneMessage() {
	    return new RespBoostCurrency(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespBoostCurrency);
	  }
	
	  public bool Equals(RespBoostCurrency other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    // Only the nested field takes part, so two instances that both hold null are equal.
	    if (!protobuf.Comparator.Equals<snake.game.model.BoostedCurrentyTO>(currencyBoostTO, other.currencyBoostTO)) { return false; }
	    return true;
	  }
	
	  public override int GetHashCode() {
	    int hash = 1;
	    if (currencyBoostTO != null) {
	      hash ^= currencyBoostTO.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    if (currencyBoostTO != null) {
	      // Field 1 with wire type 2 encodes as the single tag byte 10, which is why CalculateSize
	      // adds 1 for it.
	      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
	      output.WriteMessage(currencyBoostTO);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (currencyBoostTO != null) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(currencyBoostTO);
	    }
	    return size;
	  }
	
	  /// <summary>
	  /// When other's nested field is null, ours is left as it is. Otherwise ours is created empty
	  /// if needed and then merged into, not replaced.
	  /// </summary>
	  public void MergeFrom(RespBoostCurrency other) {
	    if (other == null) {
	      return;
	    }
	    if (other.currencyBoostTO != null) {
	      if (currencyBoostTO == null) {
	        currencyBoostTO = new snake.game.model.BoostedCurrentyTO();
	      }
	      currencyBoostTO.MergeFrom(other.currencyBoostTO);
	    }
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    // ReadTag returns 0 at the end of input, which ends the loop. Any field number other than
	    // 1 is skipped.
	    while ((tag = input.ReadTag()) != 0) {
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	        case 1: {
	          // ReadMessage fills the existing instance, so a second field 1 in the stream is
	          // combined with what was read before.
	          if (currencyBoostTO == null) {
	            currencyBoostTO = new snake.game.model.BoostedCurrentyTO();
	          }
	          input.ReadMessage(currencyBoostTO);
	          break;
	        }
	      }
	    }
	  }
	}
	
}
