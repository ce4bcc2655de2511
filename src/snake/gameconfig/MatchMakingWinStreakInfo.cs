/*
 * Holds one win-streak row for a matchmaking level as three varint int32 fields numbered 1 to 3: a
 * streak count, a lower bound and an upper bound. WriteTo and CalculateSize skip any field equal
 * to zero under identical conditions, so an all-zero row encodes to zero bytes. ReadFrom restores
 * only the fields present in the input and leaves absent ones at their current values.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages  // Message: MatchMakingWinStreakInfo
  /// <summary>
  /// Each matchmaking level has configurations based on the win streak of the player.
  /// </summary>
  public class MatchMakingWinStreakInfo : pb::IMessage<MatchMakingWinStreakInfo> {
    public int streak;
    public int lowerBound;
    public int upperBound;

    public MatchMakingWinStreakInfo () {}

    public MatchMakingWinStreakInfo (MatchMakingWinStreakInfo other) : this () {
      streak = other.streak;
      lowerBound = other.lowerBound;
      upperBound = other.upperBound;
    }

    public MatchMakingWinStreakInfo Clone() {
      return new MatchMakingWinStreakInfo(this);
    }

		public object CloneMessage()
		{
			return new MatchMakingWinStreakInfo (this);
		}

    public override bool Equals(object other) { return Equals(other as MatchMakingWinStreakInfo); }

    public bool Equals(MatchMakingWinStreakInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (streak != other.streak) return false;
      if (lowerBound != other.lowerBound) return false;
      if (upperBound != other.upperBound) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Int32 hashes are the values themselves, so equal fields can cancel: streak 0 with
      // lowerBound 5 and upperBound 5 gives 1 ^ 5 ^ 5 = 1, the same as an all-zero row.
      if (streak != 0) hash ^= streak.GetHashCode();
      if (lowerBound != 0) hash ^= lowerBound.GetHashCode();
      if (upperBound != 0) hash ^= upperBound.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (streak != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(streak);
      }
      if (lowerBound != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(lowerBound);
      }
      if (upperBound != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt32(upperBound);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // Each tag is 1 byte. Example: streak 2, lowerBound 100 and upperBound 300 give (1 + 1) + (1
      // + 1) + (1 + 2) = 7; a negative value takes a 10-byte varint.
      if (streak != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(streak);
      }
      if (lowerBound != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(lowerBound);
      }
      if (upperBound != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(upperBound);
      }
      return size;
    }

    /// <summary>
    /// Overwrites all three fields, zeros included; a null other is ignored.
    /// </summary>
    public void MergeFrom(MatchMakingWinStreakInfo other) {
      if (other == null) {
        return;
      }
      streak = other.streak;
      lowerBound = other.lowerBound;
      upperBound = other.upperBound;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0; unknown field numbers are skipped and a field seen twice
      // keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            streak = input.ReadInt32();
            break;
          }
          case 2: {
            lowerBound = input.ReadInt32();
            break;
          }
          case 3: {
            upperBound = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion
}
