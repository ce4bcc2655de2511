/*
 * Carries one enum status and implements Google.Protobuf serialization by hand. The value 0 is the
 * default and is never written, hashed or counted, so a message whose status is 0 encodes as zero
 * bytes and reads back as 0. Clone and CloneMessage both use the copy constructor.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespCancelRequestJoinPrivateAlliance : Google.Protobuf.IMessage<RespCancelRequestJoinPrivateAlliance>, Google.Protobuf.IMessage, System.IEquatable<RespCancelRequestJoinPrivateAlliance>, Google.Protobuf.IDeepCloneable<RespCancelRequestJoinPrivateAlliance> {
	
	  public CancelJoinPrivateAllianceRequestRespStatus status = 0;
	
	  public RespCancelRequestJoinPrivateAlliance() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null. The enum is a value type, so assigning it
	  /// makes an independent copy.
	  /// </summary>
	  public RespCancelRequestJoinPrivateAlliance(RespCancelRequestJoinPrivateAlliance other) : this() {
	    status = other.status;
	  }
	
	  public RespCancelRequestJoinPrivateAlliance Clone() {
	    return new RespCancelRequestJoinPrivateAlliance(this);
	  }
	
	  public object CloneMessage() {
	    return new RespCancelRequestJoinPrivateAlliance(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespCancelRequestJoinPrivateAlliance);
	  }
	
	  public bool Equals(RespCancelRequestJoinPrivateAlliance other) {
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
	    // Example: status 1 writes tag byte 8 and then varint 1, which is two bytes and equals
	    // CalculateSize's 1 + ComputeEnumSize(1).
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
	
	  public void MergeFrom(RespCancelRequestJoinPrivateAlliance other) {
	    if (other == null) {
	      return;
	    }
	    // This assignment happens unconditionally, so merging from a message whose status is 0
	    // resets this one to 0.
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
	          // The cast does not check the range, so any int read from the wire is stored,
	          // including one with no named member.
	          status = (CancelJoinPrivateAllianceRequestRespStatus) input.ReadEnum();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
