/*
 * Holds an enum status and a string newSeqId, encoded by hand as fields 1 and 2. Status 0 is
 * omitted from the output. The string is omitted only when null, so an empty string still travels
 * on the wire. Clone and CloneMessage share the copy constructor, and MergeFrom overwrites both
 * fields.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespChangePlayerName : Google.Protobuf.IMessage<RespChangePlayerName>, Google.Protobuf.IMessage, System.IEquatable<RespChangePlayerName>, Google.Protobuf.IDeepCloneable<RespChangePlayerName> {
	
	  public ChangePlayerNameRespStatus status = 0;
	  public string newSeqId;
	
	  public RespChangePlayerName() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null. The string reference is shared, which is
	  /// harmless because .NET strings are immutable.
	  /// </summary>
	  public RespChangePlayerName(RespChangePlayerName other) : this() {
	    status = other.status;
	    newSeqId = other.newSeqId;
	  }
	
	  public RespChangePlayerName Clone() {
	    return new RespChangePlayerName(this);
	  }
	
	  public object CloneMessage() {
	    return new RespChangePlayerName(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespChangePlayerName);
	  }
	
	  public bool Equals(RespChangePlayerName other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    if (status != other.status) return false;
	    if (!protobuf.Comparator.Equals<string>(newSeqId, other.newSeqId)) { return false; }
	    return true;
	  }
	
	  public override int GetHashCode() {
	    int hash = 1;
	    if (status != 0) {
	      hash ^= status.GetHashCode();
	    }
	    // Null and empty both leave the hash unchanged, so both contribute the same nothing.
	    if (newSeqId != null && newSeqId.Length != 0) {
	      hash ^= newSeqId.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    if (status != 0) {
	      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
	      output.WriteEnum((int) status);
	    }
	    // An empty string is still written, as tag byte 18 followed by a zero length byte. It
	    // therefore reads back as "", while null is absent and stays null.
	    if (newSeqId != null) {
	      output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
	      output.WriteString(newSeqId);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (status != 0) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) status);
	    }
	    if (newSeqId != null) {
	      // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example, "ab"
	      // gives 1 + 2 = 3, and with the tag the total is 4.
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(newSeqId);
	    }
	    return size;
	  }
	
	  public void MergeFrom(RespChangePlayerName other) {
	    if (other == null) {
	      return;
	    }
	    // Both fields are overwritten, so a null newSeqId in other clears ours and status 0 resets
	    // ours.
	    status = other.status;
	    newSeqId = other.newSeqId;
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    while ((tag = input.ReadTag()) != 0) {
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	        case 1: {
	          status = (ChangePlayerNameRespStatus) input.ReadEnum();
	          break;
	        }
	        case 2: {
	          newSeqId = input.ReadString();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
