/*
 * Encodes a request naming one private room as protobuf string field 1. It has hand-written
 * protobuf writing, sizing and reading, plus value equality and copying over that one field.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request to join a private battle room.
  /// </summary>
  public class ReqJoinPrivateRoom : pb::IMessage<ReqJoinPrivateRoom> {

    /// <summary>
    /// A null roomId leaves the message empty on the wire, and ReadFrom on such bytes leaves it
    /// null.
    /// </summary>
    public string roomId;

    public ReqJoinPrivateRoom() {
    }

    public ReqJoinPrivateRoom(ReqJoinPrivateRoom other) : this() {
      roomId = other.roomId;
    }

    public ReqJoinPrivateRoom Clone() {
      return new ReqJoinPrivateRoom(this);
    }

    public object CloneMessage() {
      return new ReqJoinPrivateRoom(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqJoinPrivateRoom);
    }

    public bool Equals(global::snake.game.proto.ReqJoinPrivateRoom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(roomId, other.roomId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Only a non-empty roomId changes the hash from its start value of 1.
      if (roomId != null && roomId.Length != 0) hash ^= roomId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (roomId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(roomId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (roomId != null) {
        // ComputeStringSize counts the length prefix and UTF-8 bytes; the extra 1 is the tag byte
        // 10.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(roomId);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqJoinPrivateRoom other) {
      if (other == null) {
        return;
      }
      // Overwrites roomId with other's value, even a null one.
      roomId = other.roomId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Fields other than 1 are read past and dropped, so input carrying extra fields still
            // parses, keeping only roomId.
            input.SkipLastField();
            break;
          case 1: {
            roomId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
