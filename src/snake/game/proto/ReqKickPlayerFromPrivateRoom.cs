/*
 * Names a private room and the player to remove from it as protobuf string fields 1 and 2. WriteTo
 * emits them in field order, each only when non-null, and CalculateSize applies the same tests so
 * the sizes agree. ReadFrom fills them by number in any order and skips unknown fields. Equality
 * compares both strings, and the hash XORs those that are non-empty.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request by a room's lead to remove a player from the private room.
  /// </summary>
  public class ReqKickPlayerFromPrivateRoom : pb::IMessage<ReqKickPlayerFromPrivateRoom> {

    public string roomId;
    /// <summary>
    /// Field 2; its tag byte is (2 &lt;&lt; 3) | 2 = 18.
    /// </summary>
    public string playerIdToBeKicked;

    public ReqKickPlayerFromPrivateRoom() {
    }

    public ReqKickPlayerFromPrivateRoom(ReqKickPlayerFromPrivateRoom other) : this() {
      roomId = other.roomId;
      playerIdToBeKicked = other.playerIdToBeKicked;
    }

    public ReqKickPlayerFromPrivateRoom Clone() {
      return new ReqKickPlayerFromPrivateRoom(this);
    }

    public object CloneMessage() {
      return new ReqKickPlayerFromPrivateRoom(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqKickPlayerFromPrivateRoom);
    }

    public bool Equals(global::snake.game.proto.ReqKickPlayerFromPrivateRoom other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(roomId, other.roomId)) return false;
      if (!global::protobuf.Comparator.Equals(playerIdToBeKicked, other.playerIdToBeKicked)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (roomId != null && roomId.Length != 0) hash ^= roomId.GetHashCode();
      // XOR makes the hash ignore which field holds which value, so room "a" with player "b"
      // hashes like room "b" with player "a"; Equals compares each field separately and tells them
      // apart.
      if (playerIdToBeKicked != null && playerIdToBeKicked.Length != 0) hash ^= playerIdToBeKicked.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (roomId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(roomId);
      }
      if (playerIdToBeKicked != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerIdToBeKicked);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (roomId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(roomId);
      }
      if (playerIdToBeKicked != null) {
        // Both fields are sized alike: e.g. a 6-byte roomId and a 4-byte player id give (1 + 1 +
        // 6) + (1 + 1 + 4) = 14.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerIdToBeKicked);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqKickPlayerFromPrivateRoom other) {
      if (other == null) {
        return;
      }
      // Both fields are replaced by other's values, nulls included.
      roomId = other.roomId;
      playerIdToBeKicked = other.playerIdToBeKicked;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            roomId = input.ReadString();
            break;
          }
          // The reader does not need field 1 before field 2; each tag is handled as it arrives.
          case 2: {
            playerIdToBeKicked = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
