/*
 * Carries one string, battleTicket, encoded on field number 2; no field 1 is written or read. A
 * null ticket is omitted, but an empty one is still sent as a zero-length string.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespCreateBattle : Google.Protobuf.IMessage<RespCreateBattle>, Google.Protobuf.IMessage, System.IEquatable<RespCreateBattle>, Google.Protobuf.IDeepCloneable<RespCreateBattle> {
	
	  public string battleTicket;
	
	  public RespCreateBattle() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null. The string reference is shared, which .NET
	  /// string immutability makes harmless.
	  /// </summary>
	  public RespCreateBattle(RespCreateBattle other) : this() {
	    battleTicket = other.battleTicket;
	  }
	
	  public RespCreateBattle Clone() {
	    return new RespCreateBattle(this);
	  }
	
	  public object CloneMessage() {
	    return new RespCreateBattle(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespCreateBattle);
	  }
	
	  public bool Equals(RespCreateBattle other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    if (!protobuf.Comparator.Equals<string>(battleTicket, other.battleTicket)) { return false; }
	    return true;
	  }
	
	  public override int GetHashCode() {
	    int hash = 1;
	    // Null and empty tickets hash the same, to 1.
	    if (battleTicket != null && battleTicket.Length != 0) {
	      hash ^= battleTicket.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    if (battleTicket != null) {
	      // Field 2 with wire type 2 gives tag byte 18, still one byte, so CalculateSize's 1 +
	      // ComputeStringSize holds.
	      output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
	      output.WriteString(battleTicket);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (battleTicket != null) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(battleTicket);
	    }
	    return size;
	  }
	
	  public void MergeFrom(RespCreateBattle other) {
	    if (other == null) {
	      return;
	    }
	    // The ticket is overwritten even with null, so merging from a default instance clears it.
	    battleTicket = other.battleTicket;
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    while ((tag = input.ReadTag()) != 0) {
	      // Because only field 2 is recognized, a field 1 present in the stream is skipped like
	      // any other unknown field.
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	        case 2: {
	          battleTicket = input.ReadString();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
