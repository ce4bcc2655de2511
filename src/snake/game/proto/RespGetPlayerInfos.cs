/*
 * Answers a player info request with two repeated fields: PlayerInfoTO messages on field 1 and
 * invalidPlayerIds as strings on field 2. Each list has a static FieldMeta that fixes its number,
 * wire type and codec, and WriteTo, CalculateSize and ReadFrom all pass those metas to FieldCodec.
 * The message codec for field 1 gets a factory lambda, while field 2 uses StringMessageCodec.
 * Merging and reading both append, so the lists only grow.
 */
using proto = global::Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespGetPlayerInfos : pb::IMessage<RespGetPlayerInfos>
      , pb::IMessage, IEquatable<RespGetPlayerInfos>, pb::IDeepCloneable<RespGetPlayerInfos> {

    public static FieldMeta<global::snake.game.model.PlayerInfoTO> playerInfosMeta = new FieldMeta<global::snake.game.model.PlayerInfoTO>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<global::snake.game.model.PlayerInfoTO>(() => { return new global::snake.game.model.PlayerInfoTO(); }));
    public scg::List<global::snake.game.model.PlayerInfoTO> playerInfos = new scg::List<global::snake.game.model.PlayerInfoTO>();

    /// <summary>
    /// Strings are length-delimited on the wire, which is why this shares the message field's wire
    /// type. The number 2 must match case 2 in ReadFrom.
    /// </summary>
    public static FieldMeta<string> invalidPlayerIdsMeta = new FieldMeta<string>(false, 2, pb::WireFormat.WireType.LengthDelimited, new StringMessageCodec());
    public scg::List<string> invalidPlayerIds = new scg::List<string>();

    public RespGetPlayerInfos() {
    }
    /// <summary>
    /// invalidPlayerIds goes through CloneImmutables because .NET strings never change, while the
    /// PlayerInfoTO list uses Clone.
    /// </summary>
    public RespGetPlayerInfos(RespGetPlayerInfos other): this() {
      playerInfos = protobuf.Cloner.Clone(other.playerInfos);
      invalidPlayerIds = protobuf.Cloner.CloneImmutables(other.invalidPlayerIds);
    }

    public RespGetPlayerInfos Clone() {
      return new RespGetPlayerInfos(this);
    }

    public object CloneMessage() {
      return new RespGetPlayerInfos(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetPlayerInfos);
    }

    public bool Equals(RespGetPlayerInfos other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(playerInfos, other.playerInfos)) return false;
      if(!protobuf.Comparator.Equals(invalidPlayerIds, other.invalidPlayerIds)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      hash ^= playerInfos.GetHashCode();
      hash ^= invalidPlayerIds.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Field 1 is written before field 2. CalculateSize adds the two parts in the same order with
    /// the same metas, so the sizes agree.
    /// </summary>
    public void WriteTo(proto::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, playerInfosMeta, playerInfos);
      protobuf.FieldCodec.WriteTo(output, invalidPlayerIdsMeta, invalidPlayerIds);
    }

    public int CalculateSize() {
      var size = 0;
      size += protobuf.FieldCodec.CalculateSize(playerInfosMeta, playerInfos);
      size += protobuf.FieldCodec.CalculateSize(invalidPlayerIdsMeta, invalidPlayerIds);
      return size;
    }

    /// <summary>
    /// Appends both lists independently and keeps duplicate ids, so merging [a] into [a] gives [a,
    /// a].
    /// </summary>
    public void MergeFrom(RespGetPlayerInfos other) {
      if (other == null) {
        return;
      }
      playerInfos.AddRange(other.playerInfos);
      invalidPlayerIds.AddRange(other.invalidPlayerIds);
    }

    /// <summary>
    /// Interleaved field 1 and field 2 entries land in their own lists in stream order; unknown
    /// field numbers are skipped.
    /// </summary>
    public void ReadFrom(proto::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            FieldCodec.ReadInto(input, playerInfosMeta, v => playerInfos.Add(v) );
            break;
          case 2:
            FieldCodec.ReadInto(input, invalidPlayerIdsMeta, v => invalidPlayerIds.Add(v) );
            break;
        }
      }
    }
  }
}
