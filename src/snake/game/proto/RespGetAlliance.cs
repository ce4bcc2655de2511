/*
 * Response with an enum respStatus (field 1), an optional nested AllianceTO (field 2) and an int
 * numberOfOnlineMembers (field 3), implemented by hand against Google.Protobuf. Zero and null mark
 * absent fields, which are left out of the encoding, the size and the hash. Reading and merging
 * fill an existing nested alliance in place, while the two scalar fields are assigned. Clone and
 * CloneMessage both rely on the copy constructor.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespGetAlliance : Google.Protobuf.IMessage<RespGetAlliance>, Google.Protobuf.IMessage, System.IEquatable<RespGetAlliance>, Google.Protobuf.IDeepCloneable<RespGetAlliance> {
	
	  public GetAllianceRespStatus respStatus = 0;
	  public snake.game.model.AllianceTO alliance;
	  public int numberOfOnlineMembers = 0;
	
	  public RespGetAlliance() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null. The alliance is taken from Cloner.Clone,
	  /// and the two value fields are copied directly.
	  /// </summary>
	  public RespGetAlliance(RespGetAlliance other) : this() {
	    respStatus = other.respStatus;
	    if (other.alliance != null) {
	      alliance = protobuf.Cloner.Clone<snake.game.model.AllianceTO>(other.alliance);
	    } else {
      alliance = null;
	    }
	    numberOfOnlineMembers = other.numberOfOnlineMembers;
	  }
	
	  public RespGetAlliance Clone() {
	    return new RespGetAlliance(this);
	  }
	
	  public object CloneMessage() {
	    return new RespGetAlliance(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespGetAlliance);
	  }
	
	  public bool Equals(RespGetAlliance other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    // The fields are compared in field order and the method stops at the first mismatch.
	    if (respStatus != other.respStatus) return false;
	    if (!protobuf.Comparator.Equals<snake.game.model.AllianceTO>(alliance, other.alliance)) { return false; }
	    if (numberOfOnlineMembers != other.numberOfOnlineMembers) return false;
	    return true;
	  }
	
	  /// <summary>
	  /// Starts at 1 and XORs in each non-default field, so a message with every field at its
	  /// default hashes to 1.
	  /// </summary>
	  public override int GetHashCode() {
	    int hash = 1;
	    if (respStatus != 0) {
	      hash ^= respStatus.GetHashCode();
	    }
	    if (alliance != null) {
	      hash ^= alliance.GetHashCode();
	    }
	    if (numberOfOnlineMembers != 0) {
	      hash ^= numberOfOnlineMembers.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    // The tag bytes are 8, 18 and 24 for fields 1, 2 and 3, and each fits in one byte, which
	    // matches the 1 + added per field in CalculateSize.
	    if (respStatus != 0) {
	      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
	      output.WriteEnum((int) respStatus);
	    }
	    if (alliance != null) {
	      output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
	      output.WriteMessage(alliance);
	    }
	    // A count of 0 is not sent and therefore reads back as 0. A negative count would be
	    // written by WriteInt32 as a ten-byte varint.
	    if (numberOfOnlineMembers != 0) {
	      output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
	      output.WriteInt32(numberOfOnlineMembers);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (respStatus != 0) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) respStatus);
	    }
	    if (alliance != null) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(alliance);
	    }
	    if (numberOfOnlineMembers != 0) {
	      // Example: 5 members cost 1 + 1 = 2 bytes, and 300 members cost 1 + 2 = 3 bytes.
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(numberOfOnlineMembers);
	    }
	    return size;
	  }
	
	  public void MergeFrom(RespGetAlliance other) {
	    if (other == null) {
	      return;
	    }
	    // The status and the count are overwritten even with 0. The alliance is merged only when
	    // other has one.
	    respStatus = other.respStatus;
	    if (other.alliance != null) {
	      if (alliance == null) {
	        alliance = new snake.game.model.AllianceTO();
	      }
	      alliance.MergeFrom(other.alliance);
	    }
	    numberOfOnlineMembers = other.numberOfOnlineMembers;
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    while ((tag = input.ReadTag()) != 0) {
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	        case 1: {
	          respStatus = (GetAllianceRespStatus) input.ReadEnum();
	          break;
	        }
	        case 2: {
	          // The alliance is created only on first sight. Later occurrences of field 2 merge
	          // into the same instance through ReadMessage.
	          if (alliance == null) {
	            alliance = new snake.game.model.AllianceTO();
	          }
	          input.ReadMessage(alliance);
	          break;
	        }
	        case 3: {
	          // If field 3 appears more than once, the last value read wins.
	          numberOfOnlineMembers = input.ReadInt32();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
