/*
 * Wraps a single enum errorStatus in a hand-written Google.Protobuf message. Zero is treated as
 * unset and is left out of the encoding, the hash and the size. Serialization, sizing and parsing
 * all use field 1 as a varint.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespChangeAllianceIcon : Google.Protobuf.IMessage<RespChangeAllianceIcon>, Google.Protobuf.IMessage, System.IEquatable<RespChangeAllianceIcon>, Google.Protobuf.IDeepCloneable<RespChangeAllianceIcon> {
	
	  public ChangeAllianceIconErrorStatus errorStatus = 0;
	
	  public RespChangeAllianceIcon() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null.
	  /// </summary>
	  public RespChangeAllianceIcon(RespChangeAllianceIcon other) : this() {
	    errorStatus = other.errorStatus;
	  }
	
	  public RespChangeAllianceIcon Clone() {
	    return new RespChangeAllianceIcon(this);
	  }
	
	  public object CloneMessage() {
	    return new RespChangeAllianceIcon(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespChangeAllianceIcon);
	  }
	
	  public bool Equals(RespChangeAllianceIcon other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    if (errorStatus != other.errorStatus) return false;
	    return true;
	  }
	
	  public override int GetHashCode() {
	    int hash = 1;
	    if (errorStatus != 0) {
	      hash ^= errorStatus.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    // A nonzero value takes one tag byte (8) plus its varint. A negative value would take ten
	    // bytes of varint, and ComputeEnumSize counts them the same way.
	    if (errorStatus != 0) {
	      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
	      output.WriteEnum((int) errorStatus);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (errorStatus != 0) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) errorStatus);
	    }
	    return size;
	  }
	
	  public void MergeFrom(RespChangeAllianceIcon other) {
	    if (other == null) {
	      return;
	    }
	    // The value is copied even when it is 0, so a merge always leaves errorStatus equal to
	    // other's value.
	    errorStatus = other.errorStatus;
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    while ((tag = input.ReadTag()) != 0) {
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	        case 1: {
	          // Field numbers are dispatched without checking the wire type. Unknown numbers are
	          // skipped by the default branch.
	          errorStatus = (ChangeAllianceIconErrorStatus) input.ReadEnum();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
