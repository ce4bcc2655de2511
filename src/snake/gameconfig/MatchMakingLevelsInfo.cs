/*
 * Describes one matchmaking level as a protobuf message: an int32 level number in field 1 plus a
 * repeated list of MatchMakingWinStreakInfo entries in field 2. The scalar is hand-encoded as a
 * varint and skipped at zero. The list goes through the static descriptor and FieldCodec. WriteTo
 * and CalculateSize handle the two fields in the same order, so the computed size matches what is
 * written.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages  // Message: MatchMakingLevelsInfo
  /// <summary>
  /// Config for trophy matchmaking levels.
  /// </summary>
  public class MatchMakingLevelsInfo : pb::IMessage<MatchMakingLevelsInfo> {
    public int level;
    /// <summary>
    /// Shared by all instances; builds a new MatchMakingWinStreakInfo for each decoded element of
    /// field 2.
    /// </summary>
    public static protobuf.FieldMeta<MatchMakingWinStreakInfo> matchMakingWinStreakInfoMeta = new protobuf.FieldMeta<MatchMakingWinStreakInfo>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<MatchMakingWinStreakInfo>(()=>new MatchMakingWinStreakInfo()));
    public scg::List<MatchMakingWinStreakInfo> matchMakingWinStreakInfo = new scg::List<MatchMakingWinStreakInfo>();

    public MatchMakingLevelsInfo () {}

    public MatchMakingLevelsInfo (MatchMakingLevelsInfo other) : this () {
      level = other.level;
      matchMakingWinStreakInfo = protobuf.Cloner.Clone(other.matchMakingWinStreakInfo);
    }

    public MatchMakingLevelsInfo Clone() {
      return new MatchMakingLevelsInfo(this);
    }

		public object CloneMessage()
		{
			return new MatchMakingLevelsInfo (this);
		}

    public override bool Equals(object other) { return Equals(other as MatchMakingLevelsInfo); }

    public bool Equals(MatchMakingLevelsInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (level != other.level) return false;
      if (!protobuf.Comparator.Equals(matchMakingWinStreakInfo, other.matchMakingWinStreakInfo)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (level != 0) hash ^= level.GetHashCode();
      hash ^= protobuf.Comparator.GetHashCode(matchMakingWinStreakInfo);
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (level != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(level);
      }
      protobuf.FieldCodec.WriteTo(output, matchMakingWinStreakInfoMeta, matchMakingWinStreakInfo);
    }

    public int CalculateSize() {
      int size = 0;
      if (level != 0) {
        // Field 1's tag is 1 byte; a level such as 20 fits a 1-byte varint, adding 2 in all.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(level);
      }
      size += protobuf.FieldCodec.CalculateSize(matchMakingWinStreakInfoMeta, matchMakingWinStreakInfo);
      return size;
    }

    public void MergeFrom(MatchMakingLevelsInfo other) {
      if (other == null) {
        return;
      }
      // level takes other's value even when it is 0, while the win streak list is appended to and
      // then shares other's element objects.
      level = other.level;
      matchMakingWinStreakInfo.AddRange(other.matchMakingWinStreakInfo);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reading stops when ReadTag returns 0; unknown fields are skipped, a repeated level keeps
      // its last value, and each field-2 occurrence appends to the existing list.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            level = input.ReadInt32();
            break;
          }
          case 2: {
            protobuf.FieldCodec.ReadInto(input, matchMakingWinStreakInfoMeta, v=>matchMakingWinStreakInfo.Add(v));
            break;
          }
        }
      }
    }
  }

  #endregion
}
