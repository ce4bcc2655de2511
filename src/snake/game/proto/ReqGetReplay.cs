/*
 * Names one replay and the player it belongs to as two protobuf string fields, 1 and 2. A field is
 * written only when it is non-null, and CalculateSize mirrors that test so its count matches
 * WriteTo. ReadFrom sets fields by number and skips the rest. Cloning and MergeFrom copy both
 * strings as they are.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request for one replay of a player.
  /// </summary>
  public class ReqGetReplay : pb::IMessage<ReqGetReplay> {

    public string replayId;
    public string playerId;

    public ReqGetReplay() {
    }

    public ReqGetReplay(ReqGetReplay other) : this() {
      replayId = other.replayId;
      playerId = other.playerId;
    }

    public ReqGetReplay Clone() {
      return new ReqGetReplay(this);
    }

    public object CloneMessage() {
      return new ReqGetReplay(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetReplay);
    }

    public bool Equals(global::snake.game.proto.ReqGetReplay other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(replayId, other.replayId)) return false;
      if (!global::protobuf.Comparator.Equals(playerId, other.playerId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Null and empty ids leave the hash at its start of 1; non-empty ids are combined by XOR, so
      // swapping the same two strings between the fields gives the same hash.
      if (replayId != null && replayId.Length != 0) hash ^= replayId.GetHashCode();
      if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (replayId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(replayId);
      }
      if (playerId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (replayId != null) {
        // One tag byte plus the string's length prefix and UTF-8 bytes; e.g. a 10-character ASCII
        // id adds 1 + 1 + 10 = 12.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(replayId);
      }
      if (playerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerId);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqGetReplay other) {
      if (other == null) {
        return;
      }
      // Both strings are taken from other even when null, so merging can clear a set id.
      replayId = other.replayId;
      playerId = other.playerId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            replayId = input.ReadString();
            break;
          }
          // Field 2 sets playerId; if a field number appears twice, the second value wins.
          case 2: {
            playerId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
