/*
 * Holds a leaderboard page request as four protobuf fields and serializes them by hand. ReadFrom
 * assigns each field by its number. WriteTo and CalculateSize must agree field for field, since
 * the byte count CalculateSize reports has to match what WriteTo emits. Copying, cloning and
 * merging copy the four values as they stand. Zero numbers and a zero enum are left off the wire,
 * while battleModeId is written whenever it is non-null, even when empty.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request for a page of the global leaderboard of a battle mode.
  /// </summary>
  public class ReqGetGlobalLeaderBoard : pb::IMessage<ReqGetGlobalLeaderBoard> {

    /// <summary>
    /// startLeaderBoard and length are field numbers 1 and 2, sent as varints; a negative value
    /// still encodes, as a 10-byte varint.
    /// </summary>
    public int startLeaderBoard;
    public int length;
    public string battleModeId;
    public global::snake.gameconfig.BattleModeType battleModeType;

    public ReqGetGlobalLeaderBoard() {
    }

    public ReqGetGlobalLeaderBoard(ReqGetGlobalLeaderBoard other) : this() {
      startLeaderBoard = other.startLeaderBoard;
      length = other.length;
      battleModeId = other.battleModeId;
      battleModeType = other.battleModeType;
    }

    public ReqGetGlobalLeaderBoard Clone() {
      return new ReqGetGlobalLeaderBoard(this);
    }

    public object CloneMessage() {
      return new ReqGetGlobalLeaderBoard(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetGlobalLeaderBoard);
    }

    public bool Equals(global::snake.game.proto.ReqGetGlobalLeaderBoard other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (startLeaderBoard != other.startLeaderBoard) return false;
      if (length != other.length) return false;
      if (!global::protobuf.Comparator.Equals(battleModeId, other.battleModeId)) return false;
      if (battleModeType != other.battleModeType) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (startLeaderBoard != 0) hash ^= startLeaderBoard.GetHashCode();
      if (length != 0) hash ^= length.GetHashCode();
      // An empty battleModeId leaves the hash unchanged, as a null one does, although WriteTo
      // writes the empty string and skips the null.
      if (battleModeId != null && battleModeId.Length != 0) hash ^= battleModeId.GetHashCode();
      if (battleModeType != 0) hash ^= battleModeType.GetHashCode();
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
      // Null means absent; an empty string is still sent as tag byte 26, from (3 << 3) | 2,
      // followed by a zero length byte.
      if (battleModeId != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(battleModeId);
      }
      if (battleModeType != 0) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) battleModeType);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (startLeaderBoard != 0) {
        // Each field number is below 16, so its tag takes one byte; e.g. startLeaderBoard = 300
        // needs a 2-byte varint, adding 1 + 2 = 3 to size.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(startLeaderBoard);
      }
      if (length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(length);
      }
      if (battleModeId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battleModeId);
      }
      if (battleModeType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) battleModeType);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqGetGlobalLeaderBoard other) {
      if (other == null) {
        return;
      }
      // Every field is copied, including zero and null ones, so merging a default request into
      // this one resets all four values.
      startLeaderBoard = other.startLeaderBoard;
      length = other.length;
      battleModeId = other.battleModeId;
      battleModeType = other.battleModeType;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          // Cases follow the field numbers used in WriteTo; a repeated tag overwrites the earlier
          // value, so the last one read wins.
          case 1: {
            startLeaderBoard = input.ReadInt32();
            break;
          }
          case 2: {
            length = input.ReadInt32();
            break;
          }
          case 3: {
            battleModeId = input.ReadString();
            break;
          }
          case 4: {
            // The int is cast without a range check, so an enum number this build does not define
            // is kept as its raw value.
            battleModeType = (global::snake.gameconfig.BattleModeType) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
