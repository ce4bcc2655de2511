/*
 * Response that carries an optional nested AllianceTO (field 1) and an enum status (field 2), with
 * Google.Protobuf serialization written out by hand. A null alliance and a zero status are both
 * treated as absent. Merging and parsing fill an existing nested instance rather than replacing
 * it, while the status is simply assigned.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespCreateAlliance : Google.Protobuf.IMessage<RespCreateAlliance>, Google.Protobuf.IMessage, System.IEquatable<RespCreateAlliance>, Google.Protobuf.IDeepCloneable<RespCreateAlliance> {
	
	  public snake.game.model.AllianceTO alliance;
	  public CreateAllianceStatus status = 0;
	
	  public RespCreateAlliance() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null. The nested alliance is produced by
	  /// Cloner.Clone, and the status is copied by value.
	  /// </summary>
	  public RespCreateAlliance(RespCreateAlliance other) : this() {
	    if (other.alliance != null) {
	      alliance = protobuf.Cloner.Clone<snake.game.model.AllianceTO>(other.alliance);
	    } else {
      alliance = null;
	    }
	    status = other.status;
	  }
	
	  public RespCreateAlliance Clone() {
	    return new RespCreateAlliance(this);
	  }
	
	  public object CloneMessage() {
	    return new RespCreateAlliance(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespCreateAlliance);
	  }
	
	  public bool Equals(RespCreateAlliance other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    // Fields are compared in declaration order and the method returns at the first difference.
	    // Equality of the nested message is delegated to Comparator.Equals.
	    if (!protobuf.Comparator.Equals<snake.game.model.AllianceTO>(alliance, other.alliance)) { return false; }
	    if (status != other.status) return false;
	    return true;
	  }
	
	  /// <summary>
	  /// Starts at 1 and XORs in each non-default field. A message with alliance null and status 0
	  /// therefore hashes to 1.
	  /// </summary>
	  public override int GetHashCode() {
	    int hash = 1;
	    if (alliance != null) {
	      hash ^= alliance.GetHashCode();
	    }
	    if (status != 0) {
	      hash ^= status.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    // Fields are written in ascending field-number order. The nested message is
	    // length-prefixed by WriteMessage after tag byte 10, and the status uses tag byte 16.
	    if (alliance != null) {
	      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
	      output.WriteMessage(alliance);
	    }
	    if (status != 0) {
	      output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
	      output.WriteEnum((int) status);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (alliance != null) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(alliance);
	    }
	    if (status != 0) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) status);
	    }
	    return size;
	  }
	
	  public void MergeFrom(RespCreateAlliance other) {
	    if (other == null) {
	      return;
	    }
	    // The nested message is merged recursively, creating an empty one if needed. The status is
	    // overwritten even when other's is 0.
	    if (other.alliance != null) {
	      if (alliance == null) {
	        alliance = new snake.game.model.AllianceTO();
	      }
	      alliance.MergeFrom(other.alliance);
	    }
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
	          // ReadMessage merges into this instance, so fields already present in alliance stay
	          // unless the stream sets them.
	          if (alliance == null) {
	            alliance = new snake.game.model.AllianceTO();
	          }
	          input.ReadMessage(alliance);
	          break;
	        }
	        case 2: {
	          status = (CreateAllianceStatus) input.ReadEnum();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
