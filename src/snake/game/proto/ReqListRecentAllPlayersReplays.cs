/*
 * Holds a replay count and a battle mode for a request, as int32 field 1 and enum field 2. Both
 * are value types, so the copy constructor, Clone and MergeFrom give fully independent instances.
 * Zero is the default of each field and is never written, so a reader cannot tell a missing field
 * from a zero field.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  /// <summary>
  /// Request for the latest replays of all players in a battle mode.
  /// </summary>
  public class ReqListRecentAllPlayersReplays : pb::IMessage<ReqListRecentAllPlayersReplays> {

    public int maxNumberOfReplays;
    public global::snake.gameconfig.BattleModeType battleModeType;

    public ReqListRecentAllPlayersReplays() {
    }

    public ReqListRecentAllPlayersReplays(ReqListRecentAllPlayersReplays other) : this() {
      maxNumberOfReplays = other.maxNumberOfReplays;
      battleModeType = other.battleModeType;
    }

    public ReqListRecentAllPlayersReplays Clone() {
      return new ReqListRecentAllPlayersReplays(this);
    }

    public object CloneMessage() {
      return new ReqListRecentAllPlayersReplays(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqListRecentAllPlayersReplays);
    }

    public bool Equals(global::snake.game.proto.ReqListRecentAllPlayersReplays other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (maxNumberOfReplays != other.maxNumberOfReplays) return false;
      if (battleModeType != other.battleModeType) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Zero fields add nothing to the hash, so a message with both fields zero hashes to 1.
      if (maxNumberOfReplays != 0) hash ^= maxNumberOfReplays.GetHashCode();
      if (battleModeType != 0) hash ^= battleModeType.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (maxNumberOfReplays != 0) {
        // The count is written as an int32 varint: values from 1 to 127 take one byte, and a
        // negative count would take ten.
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxNumberOfReplays);
      }
      if (battleModeType != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) battleModeType);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (maxNumberOfReplays != 0) {
        // A count of 20 with a mode of 3 gives (1 + 1) + (1 + 1) = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxNumberOfReplays);
      }
      if (battleModeType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) battleModeType);
      }
      return size;
    }

    public void MergeFrom(global::snake.game.proto.ReqListRecentAllPlayersReplays other) {
      if (other == null) {
        return;
      }
      // Both fields are overwritten, so merging a message whose count is zero sets the count here
      // to zero.
      maxNumberOfReplays = other.maxNumberOfReplays;
      battleModeType = other.battleModeType;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            maxNumberOfReplays = input.ReadInt32();
            break;
          }
          case 2: {
            // The number that is read is cast without a range check, so an unknown mode number is
            // kept as an undefined BattleModeType value.
            battleModeType = (global::snake.gameconfig.BattleModeType) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
