/*
 * Carries the request for creating a private room: a world map node id, a room type and a map
 * level id on field numbers 1 to 3. Writing and sizing leave out null strings and a zero room
 * type, and a reader that finds a field missing keeps the default. MergeFrom overwrites all three
 * fields from other, even with null or zero, instead of keeping the current values.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqCreatePrivateRoom : pb::IMessage<ReqCreatePrivateRoom> {
    


    public string worldMapNodeId;

    /// <summary>
    /// Enum value 0 is never written, so it is also what a reader gets when field 2 is absent. A
    /// number not defined in PrivateRoomType still comes through the cast in ReadFrom.
    /// </summary>
    public global::snake.game.proto.PrivateRoomType roomType;

    public string mapLevelId;

    public ReqCreatePrivateRoom() {
    }

    public ReqCreatePrivateRoom(ReqCreatePrivateRoom other) : this() {
      worldMapNodeId = other.worldMapNodeId;
      roomType = other.roomType;
      mapLevelId = other.mapLevelId;
    }

    public ReqCreatePrivateRoom Clone() {
      return new ReqCreatePrivateRoom(this);
    }

    public object CloneMessage() {
      return new ReqCreatePrivateRoom(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqCreatePrivateRoom);
    }

    public bool Equals(global::snake.game.proto.ReqCreatePrivateRoom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(worldMapNodeId, other.worldMapNodeId)) return false;
      if (roomType != other.roomType) return false;
      if (!protobuf.Comparator.Equals(mapLevelId, other.mapLevelId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty ids both leave the hash unchanged, so an all-default message keeps the seed
      // of 1.
      if (worldMapNodeId != null && worldMapNodeId.Length != 0) hash ^= worldMapNodeId.GetHashCode();
      if (roomType != 0) hash ^= roomType.GetHashCode();
      if (mapLevelId != null && mapLevelId.Length != 0) hash ^= mapLevelId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (worldMapNodeId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(worldMapNodeId);
      }
      if (roomType != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) roomType);
      }
      if (mapLevelId != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(mapLevelId);
      }
    }

    /// <summary>
    /// Example: worldMapNodeId = "n1", roomType 0 and mapLevelId null give a size of 1 + 1 + 2 = 4
    /// bytes, which is the tag, the length prefix and two UTF-8 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (worldMapNodeId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(worldMapNodeId);
      }
      if (roomType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) roomType);
      }
      if (mapLevelId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(mapLevelId);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqCreatePrivateRoom other) {
      if (other == null) {
        return;
      }
      worldMapNodeId = other.worldMapNodeId;
      roomType = other.roomType;
      mapLevelId = other.mapLevelId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            worldMapNodeId = input.ReadString();
            break;
          }
          case 2: {
            roomType = (global::snake.game.proto.PrivateRoomType) input.ReadEnum();
            break;
          }
          case 3: {
            mapLevelId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
