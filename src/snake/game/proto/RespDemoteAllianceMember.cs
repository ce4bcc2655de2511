/*
 * Wraps one enum status for the demote-member response in a hand-written Google.Protobuf message.
 * Status 0 is the default and is neither written, sized nor hashed, so a zero-status message is
 * empty on the wire.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespDemoteAllianceMember : Google.Protobuf.IMessage<RespDemoteAllianceMember>, Google.Protobuf.IMessage, System.IEquatable<RespDemoteAllianceMember>, Google.Protobuf.IDeepCloneable<RespDemoteAllianceMember> {
	
	  public EditAllianceMemberRespStatus status = 0;
	
	  public RespDemoteAllianceMember() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null.
	  /// </summary>
	  public RespDemoteAllianceMember(RespDemoteAllianceMember other) : this() {
	    status = other.status;
	  }
	
	  public RespDemoteAllianceMember Clone() {
	    return new RespDemoteAllianceMember(this);
	  }
	
	  public object CloneMessage() {
	    return new RespDemoteAllianceMember(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespDemoteAllianceMember);
	  }
	
	  public bool Equals(RespDemoteAllianceMember other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    if (status != other.status) return false;
	    return true;
	  }
	
	  public override int GetHashCode() {
	    int hash = 1;
	    if (status != 0) {
	      hash ^= status.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    // Example: status 2 writes tag byte 8 and then the single byte 2, a total of 2, which
	    // matches CalculateSize.
	    if (status != 0) {
	      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
	      output.WriteEnum((int) status);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (status != 0) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) status);
	    }
	    return size;
	  }
	
	  public void MergeFrom(RespDemoteAllianceMember other) {
	    if (other == null) {
	      return;
	    }
	    // The status is assigned even when other's is 0, so a merge always takes other's value.
	    status = other.status;
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    while ((tag = input.ReadTag()) != 0) {
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	        case 1: {
	          // Any int read from the wire is cast without a range check. Other field numbers fall
	          // to SkipLastField.
	          status = (EditAllianceMemberRespStatus) input.ReadEnum();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
