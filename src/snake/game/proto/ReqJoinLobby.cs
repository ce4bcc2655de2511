/*
 * Holds a single battle slot id as protobuf string field 1 and encodes, sizes, decodes, compares
 * and copies it by hand. WriteTo and CalculateSize both skip the field only when it is null, so
 * their results stay in step.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request to join the lobby of a battle slot.
  /// </summary>
  public class ReqJoinLobby : pb::IMessage<ReqJoinLobby> {

    public string battleSlotId;

    public ReqJoinLobby() {
    }

    public ReqJoinLobby(ReqJoinLobby other) : this() {
      battleSlotId = other.battleSlotId;
    }

    public ReqJoinLobby Clone() {
      return new ReqJoinLobby(this);
    }

    public object CloneMessage() {
      return new ReqJoinLobby(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqJoinLobby);
    }

    public bool Equals(global::snake.game.proto.ReqJoinLobby other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(battleSlotId, other.battleSlotId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty ids both leave the hash at 1, while WriteTo treats them differently: only
      // null is omitted.
      if (battleSlotId != null && battleSlotId.Length != 0) hash ^= battleSlotId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (battleSlotId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(battleSlotId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (battleSlotId != null) {
        // For a 20-byte id this adds 1 tag byte + 1 length byte + 20 = 22.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battleSlotId);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqJoinLobby other) {
      if (other == null) {
        return;
      }
      // MergeFrom overwrites, so merging an instance with a null id clears battleSlotId.
      battleSlotId = other.battleSlotId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reading stops when ReadTag returns 0; with several field-1 entries the last one read is
      // kept.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            battleSlotId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
