/*
 * Carries two strings, roomId on field 1 and notificationId on field 2, with a hand-written
 * Google.Protobuf implementation. Each string is omitted from the output only when null. The hash
 * ignores both null and empty strings. Both clone methods build on the copy constructor, and
 * MergeFrom replaces both strings outright.
 */
namespace snake.game.proto {
	using System;
	using Google.Protobuf;
	
	public class RespCreatePrivateRoom : Google.Protobuf.IMessage<RespCreatePrivateRoom>, Google.Protobuf.IMessage, System.IEquatable<RespCreatePrivateRoom>, Google.Protobuf.IDeepCloneable<RespCreatePrivateRoom> {
	
	  public string roomId;
	  public string notificationId;
	
	  public RespCreatePrivateRoom() {
	  }
	
	  /// <summary>
	  /// Throws NullReferenceException if other is null. The strings are shared by reference, which
	  /// is fine because they are immutable.
	  /// </summary>
	  public RespCreatePrivateRoom(RespCreatePrivateRoom other) : this() {
	    roomId = other.roomId;
	    notificationId = other.notificationId;
	  }
	
	  public RespCreatePrivateRoom Clone() {
	    return new RespCreatePrivateRoom(this);
	  }
	
	  public object CloneMessage() {
	    return new RespCreatePrivateRoom(this);
	  }
	
	  public override bool Equals(object other) {
	    return Equals(other as RespCreatePrivateRoom);
	  }
	
	  public bool Equals(RespCreatePrivateRoom other) {
	    if (ReferenceEquals(other, null)) {
	      return false;
	    }
	    if (ReferenceEquals(other, this)) {
	      return true;
	    }
	    // Both strings must match for equality; the comparison is delegated to Comparator.Equals.
	    if (!protobuf.Comparator.Equals<string>(roomId, other.roomId)) { return false; }
	    if (!protobuf.Comparator.Equals<string>(notificationId, other.notificationId)) { return false; }
	    return true;
	  }
	
	  /// <summary>
	  /// XOR-combining the two string hashes means identical values in both fields cancel each
	  /// other out. For example, roomId "x" and notificationId "x" hash back to 1.
	  /// </summary>
	  public override int GetHashCode() {
	    int hash = 1;
	    if (roomId != null && roomId.Length != 0) {
	      hash ^= roomId.GetHashCode();
	    }
	    if (notificationId != null && notificationId.Length != 0) {
	      hash ^= notificationId.GetHashCode();
	    }
	    return hash;
	  }
	
	  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
	    // Tags are 10 for field 1 and 18 for field 2. An empty string still costs two bytes: the
	    // tag plus a zero length.
	    if (roomId != null) {
	      output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
	      output.WriteString(roomId);
	    }
	    if (notificationId != null) {
	      output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
	      output.WriteString(notificationId);
	    }
	  }
	
	  public int CalculateSize() {
	    int size = 0;
	    if (roomId != null) {
	      // Example: roomId "r1" adds 1 + (1 + 2) = 4 bytes.
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(roomId);
	    }
	    if (notificationId != null) {
	      size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(notificationId);
	    }
	    return size;
	  }
	
	  public void MergeFrom(RespCreatePrivateRoom other) {
	    if (other == null) {
	      return;
	    }
	    // Both fields are overwritten unconditionally, so null values in other clear ours.
	    roomId = other.roomId;
	    notificationId = other.notificationId;
	  }
	
	  public void ReadFrom(Google.Protobuf.CodedInputStream input) {
	    uint tag;
	    while ((tag = input.ReadTag()) != 0) {
	      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
	        default:
	          input.SkipLastField();
	          break;
	        case 1: {
	          roomId = input.ReadString();
	          break;
	        }
	        case 2: {
	          notificationId = input.ReadString();
	          break;
	        }
	      }
	    }
	  }
	}
	
}
