/*
 * Holds two strings of a request message: the lead player id as field 1 and the room id as field
 * 2. WriteTo emits them in field order, and CalculateSize counts the same fields so that the
 * reported size matches the written bytes. ReadFrom accepts the fields in any order and keeps the
 * last value if a field repeats. Clone and MergeFrom copy both references.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request to leave a private battle room, naming its lead player.
  /// </summary>
  public class ReqLeavePrivateRoom : pb::IMessage<ReqLeavePrivateRoom> {

    public string leadPlayerId;
    public string roomId;

    public ReqLeavePrivateRoom() {
    }

    public ReqLeavePrivateRoom(ReqLeavePrivateRoom other) : this() {
      leadPlayerId = other.leadPlayerId;
      roomId = other.roomId;
    }

    public ReqLeavePrivateRoom Clone() {
      return new ReqLeavePrivateRoom(this);
    }

    public object CloneMessage() {
      return new ReqLeavePrivateRoom(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqLeavePrivateRoom);
    }

    public bool Equals(global::snake.game.proto.ReqLeavePrivateRoom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(leadPlayerId, other.leadPlayerId)) return false;
      if (!global::protobuf.Comparator.Equals(roomId, other.roomId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Each non-empty id is XORed into the hash, so swapping the two values between the fields
      // gives the same hash.
      if (leadPlayerId != null && leadPlayerId.Length != 0) hash ^= leadPlayerId.GetHashCode();
      if (roomId != null && roomId.Length != 0) hash ^= roomId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Null fields are left off the wire, while empty strings are still written.
      if (leadPlayerId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(leadPlayerId);
      }
      if (roomId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(roomId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (leadPlayerId != null) {
        // The tags for fields 1 and 2 take one byte each, so a room id of ten ASCII characters
        // costs 1 + 1 + 10 = 12 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(leadPlayerId);
      }
      if (roomId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(roomId);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqLeavePrivateRoom other) {
      if (other == null) {
        return;
      }
      // Both fields are overwritten, nulls included.
      leadPlayerId = other.leadPlayerId;
      roomId = other.roomId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers are skipped, so extra fields in the input do not stop the read.
          default:
            input.SkipLastField();
            break;
          case 1: {
            leadPlayerId = input.ReadString();
            break;
          }
          case 2: {
            roomId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
