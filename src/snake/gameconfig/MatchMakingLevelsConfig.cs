/*
 * Wraps a repeated list of MatchMakingLevelsInfo entries as a protobuf message whose only field,
 * number 1, is encoded and decoded through the shared static field descriptor. WriteTo,
 * CalculateSize and ReadFrom all hand that descriptor and the list to FieldCodec. Changing the
 * field number or element type therefore means changing the descriptor alone.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages  // Message: MatchMakingLevelsConfig
  /// <summary>
  /// Config for trophy matchmaking levels.
  /// </summary>
  public class MatchMakingLevelsConfig : pb::IMessage<MatchMakingLevelsConfig> {
    /// <summary>
    /// Static, so one descriptor serves every instance; its codec builds a fresh
    /// MatchMakingLevelsInfo for each decoded element.
    /// </summary>
    public static protobuf.FieldMeta<MatchMakingLevelsInfo> matchMakingLevelsInfoMeta = new protobuf.FieldMeta<MatchMakingLevelsInfo>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<MatchMakingLevelsInfo>(()=>new MatchMakingLevelsInfo()));
    /// <summary>
    /// Starts empty rather than null, so the merge, read and write paths use it without null
    /// checks.
    /// </summary>
    public scg::List<MatchMakingLevelsInfo> matchMakingLevelsInfo = new scg::List<MatchMakingLevelsInfo>();

    public MatchMakingLevelsConfig () {}

    public MatchMakingLevelsConfig (MatchMakingLevelsConfig other) : this () {
      matchMakingLevelsInfo = protobuf.Cloner.Clone(other.matchMakingLevelsInfo);
    }

    public MatchMakingLevelsConfig Clone() {
      return new MatchMakingLevelsConfig(this);
    }

		public object CloneMessage()
		{
			return new MatchMakingLevelsConfig (this);
		}

    public override bool Equals(object other) { return Equals(other as MatchMakingLevelsConfig); }

    public bool Equals(MatchMakingLevelsConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(matchMakingLevelsInfo, other.matchMakingLevelsInfo)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= protobuf.Comparator.GetHashCode(matchMakingLevelsInfo);
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, matchMakingLevelsInfoMeta, matchMakingLevelsInfo);
    }

    public int CalculateSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(matchMakingLevelsInfoMeta, matchMakingLevelsInfo);
      return size;
    }

    public void MergeFrom(MatchMakingLevelsConfig other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging twice duplicates entries, and the appended elements
      // are the same objects other holds, not copies.
      matchMakingLevelsInfo.AddRange(other.matchMakingLevelsInfo);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // Each occurrence of field 1 adds elements through the callback, so reading into a
            // non-empty instance keeps its earlier entries.
            protobuf.FieldCodec.ReadInto(input, matchMakingLevelsInfoMeta, v=>matchMakingLevelsInfo.Add(v));
            break;
          }
        }
      }
    }
  }

  #endregion
}
