/*
 * Holds a list of BattleReplayInfo entries as repeated field 1, with the same layout as
 * RespListRecentAllPlayersReplays. Encoding, sizing and decoding are handed to protobuf.FieldCodec
 * with the static replayInfosMeta, which keeps the three in agreement. Merging and reading add to
 * the existing list rather than replacing it.
 */
namespace snake.game.proto {
  public class RespListReplays : global::Google.Protobuf.IMessage<RespListReplays>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespListReplays>, global::Google.Protobuf.IDeepCloneable<RespListReplays> {
    public System.Collections.Generic.List<global::snake.game.model.BattleReplayInfo> replayInfos = new System.Collections.Generic.List<global::snake.game.model.BattleReplayInfo>();

    public RespListReplays() { }
    public RespListReplays(RespListReplays other): this() {
      // Passes other's list through protobuf.Cloner.Clone instead of assigning its reference.
      replayInfos = protobuf.Cloner.Clone(other.replayInfos);
    }
    public RespListReplays Clone() {return new RespListReplays(this);}
    public object CloneMessage() {return new RespListReplays(this);}
    public override bool Equals(object other) {return Equals(other as RespListReplays);}
    public bool Equals(RespListReplays other) {
      if (ReferenceEquals(other, null)) {return false;}
      if (ReferenceEquals(other, this)) {return true;}
      if (!protobuf.Comparator.Equals(replayInfos, other.replayInfos)) {return false;}
      return true;
    }
    public override int GetHashCode() {
      int hash = 1;
      hash ^= replayInfos.GetHashCode();
      return hash;
    }
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, replayInfosMeta, replayInfos);
    }
    public int CalculateSize() {
      int size = 0;
      // Has to match WriteTo byte for byte; both depend on replayInfosMeta.
      size += protobuf.FieldCodec.CalculateSize(replayInfosMeta, replayInfos);
      return size;
    }
    public void MergeFrom(RespListReplays other) {
      if (other == null) {
        return;
      }
      // other's entries follow the existing ones; earlier entries stay.
      replayInfos.AddRange(other.replayInfos);
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of input.
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            // Fields this message does not know are skipped instead of failing the read.
            input.SkipLastField();
            break;
          }
          case 1: {
            // Every field-1 record appends one element, so reading into a non-empty message adds
            // to its list.
            protobuf.FieldCodec.ReadInto(input, replayInfosMeta, v => replayInfos.Add(v));
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Field 1, length-delimited, with a codec that creates a fresh BattleReplayInfo for each
    /// decoded element.
    /// </summary>
    public static protobuf.FieldMeta<snake.game.model.BattleReplayInfo> replayInfosMeta = new protobuf.FieldMeta<snake.game.model.BattleReplayInfo>(false, 1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.game.model.BattleReplayInfo>(() => {return new snake.game.model.BattleReplayInfo();}));
  }
}
