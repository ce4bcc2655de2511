/*
 * Carries a request for a run of leaderboard entries tied to a player id, as three protobuf
 * fields. WriteTo and CalculateSize walk the fields in the same order with the same presence
 * rules, so the reported size matches the bytes written. ReadFrom fills fields by number and skips
 * any it does not know. Clone, the copy constructor and MergeFrom copy all three values directly.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request for a page of the leaderboard around a player.
  /// </summary>
  public class ReqGetLocalLeaderBoard : pb::IMessage<ReqGetLocalLeaderBoard> {

    /// <summary>
    /// startLeaderBoard and length default to 0, which is never put on the wire, so a reader cannot
    /// tell an explicit 0 from an unset field.
    /// </summary>
    public int startLeaderBoard;
    public int length;
    public string playerId;

    public ReqGetLocalLeaderBoard() {
    }

    public ReqGetLocalLeaderBoard(ReqGetLocalLeaderBoard other) : this() {
      startLeaderBoard = other.startLeaderBoard;
      length = other.length;
      playerId = other.playerId;
    }

    public ReqGetLocalLeaderBoard Clone() {
      return new ReqGetLocalLeaderBoard(this);
    }

    public object CloneMessage() {
      return new ReqGetLocalLeaderBoard(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetLocalLeaderBoard);
    }

    public bool Equals(global::snake.game.proto.ReqGetLocalLeaderBoard other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (startLeaderBoard != other.startLeaderBoard) return false;
      if (length != other.length) return false;
      if (!global::protobuf.Comparator.Equals(playerId, other.playerId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (startLeaderBoard != 0) hash ^= startLeaderBoard.GetHashCode();
      if (length != 0) hash ^= length.GetHashCode();
      // A null or empty playerId contributes nothing, so the hash starts from 1 and only
      // non-default fields change it, via XOR.
      if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (startLeaderBoard != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(startLeaderBoard);
      }
      if (length != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(length);
      }
      // Field 3 uses the length-delimited wire type, tag byte (3 << 3) | 2 = 26; a non-null but
      // empty id is still written as 26 then 0.
      if (playerId != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (startLeaderBoard != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(startLeaderBoard);
      }
      if (length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(length);
      }
      if (playerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerId);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqGetLocalLeaderBoard other) {
      if (other == null) {
        return;
      }
      // Copies unconditionally: a zero or null in other replaces this instance's value.
      startLeaderBoard = other.startLeaderBoard;
      length = other.length;
      playerId = other.playerId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0, at the end of the input or of the enclosing
      // length-limited message.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            startLeaderBoard = input.ReadInt32();
            break;
          }
          case 2: {
            length = input.ReadInt32();
            break;
          }
          case 3: {
            playerId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
