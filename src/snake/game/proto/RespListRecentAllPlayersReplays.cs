/*
 * Carries a list of BattleReplayInfo entries as repeated field 1 of a protobuf message. WriteTo,
 * CalculateSize and ReadFrom all go through protobuf.FieldCodec with the shared static
 * replayInfosMeta, so encoding, sizing and decoding use the same field number and wire type.
 * MergeFrom and ReadFrom append to the existing list, so a reused message keeps its earlier
 * entries.
 */
namespace snake.game.proto {
  public class RespListRecentAllPlayersReplays : global::Google.Protobuf.IMessage<RespListRecentAllPlayersReplays>, global::Google.Protobuf.IMessage, global::System.IEquatable<RespListRecentAllPlayersReplays>, global::Google.Protobuf.IDeepCloneable<RespListRecentAllPlayersReplays> {
    public System.Collections.Generic.List<global::snake.game.model.BattleReplayInfo> replayInfos = new System.Collections.Generic.List<global::snake.game.model.BattleReplayInfo>();

    public RespListRecentAllPlayersReplays() { }
    public RespListRecentAllPlayersReplays(RespListRecentAllPlayersReplays other): this() {
      // The list goes through protobuf.Cloner.Clone rather than being assigned directly from
      // other.
      replayInfos = protobuf.Cloner.Clone(other.replayInfos);
    }
    public RespListRecentAllPlayersReplays Clone() {return new RespListRecentAllPlayersReplays(this);}
    public object CloneMessage() {return new RespListRecentAllPlayersReplays(this);}
    public override bool Equals(object other) {return Equals(other as RespListRecentAllPlayersReplays);}
    public bool Equals(RespListRecentAllPlayersReplays other) {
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
      // Must count exactly the bytes WriteTo emits, which holds while both use the same
      // replayInfosMeta.
      size += protobuf.FieldCodec.CalculateSize(replayInfosMeta, replayInfos);
      return size;
    }
    public void MergeFrom(RespListRecentAllPlayersReplays other) {
      if (other == null) {
        return;
      }
      // Appends other's entries after the current ones; nothing already here is replaced or
      // removed.
      replayInfos.AddRange(other.replayInfos);
    }
    public void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each pass handles one
      // field.
      while ((tag = input.ReadTag()) != 0) {
        int fieldNumber = global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
        switch(fieldNumber) {
          default: {
            // Unknown field numbers are skipped, so input with extra fields still decodes.
            input.SkipLastField();
            break;
          }
          case 1: {
            // Each decoded element is appended, so several field-1 records in one stream all land
            // in the list in stream order.
            protobuf.FieldCodec.ReadInto(input, replayInfosMeta, v => replayInfos.Add(v));
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Describes field 1 as length-delimited and supplies a factory that creates a new
    /// BattleReplayInfo for each element decoded.
    /// </summary>
    public static protobuf.FieldMeta<snake.game.model.BattleReplayInfo> replayInfosMeta = new protobuf.FieldMeta<snake.game.model.BattleReplayInfo>(false, 1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.game.model.BattleReplayInfo>(() => {return new snake.game.model.BattleReplayInfo();}));
  }
}
