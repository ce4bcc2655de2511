/*
 * Carries the alliance leaderboard reply as two repeated message fields: alliances on field 1 and
 * lastTournamentTopAlliances on field 2. Each list is paired with a static FieldMeta that fixes
 * its field number, wire type and element codec. WriteTo, CalculateSize and ReadFrom all route
 * through protobuf.FieldCodec with those same metas, so the numbers used when writing and the case
 * labels in ReadFrom must stay in step. Both lists start empty, and no member here checks them for
 * null.
 */
using proto = global::Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespGetAlliancesLeaderBoard : pb::IMessage<RespGetAlliancesLeaderBoard>
      , pb::IMessage, IEquatable<RespGetAlliancesLeaderBoard>, pb::IDeepCloneable<RespGetAlliancesLeaderBoard> {

    /// <summary>
    /// Metadata for field 1; the lambda is the factory handed to the codec for building
    /// AllianceSearchInfo instances.
    /// </summary>
    public static FieldMeta<global::snake.game.model.AllianceSearchInfo> alliancesMeta = new FieldMeta<global::snake.game.model.AllianceSearchInfo>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<global::snake.game.model.AllianceSearchInfo>(() => { return new global::snake.game.model.AllianceSearchInfo(); }));
    // List of alliances
    public scg::List<global::snake.game.model.AllianceSearchInfo> alliances = new scg::List<global::snake.game.model.AllianceSearchInfo>();

    public static FieldMeta<global::snake.game.model.AllianceSearchInfo> lastTournamentTopAlliancesMeta = new FieldMeta<global::snake.game.model.AllianceSearchInfo>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<global::snake.game.model.AllianceSearchInfo>(() => { return new global::snake.game.model.AllianceSearchInfo(); }));
    // Last tournament top alliances
    public scg::List<global::snake.game.model.AllianceSearchInfo> lastTournamentTopAlliances = new scg::List<global::snake.game.model.AllianceSearchInfo>();

    public RespGetAlliancesLeaderBoard() {
    }
    /// <summary>
    /// Clone and CloneMessage both go through this copy constructor. Each list is replaced with the
    /// result of Cloner.Clone rather than kept as the source's list object, so any new field must
    /// also be copied here.
    /// </summary>
    public RespGetAlliancesLeaderBoard(RespGetAlliancesLeaderBoard other): this() {
      alliances = protobuf.Cloner.Clone(other.alliances);
      lastTournamentTopAlliances = protobuf.Cloner.Clone(other.lastTournamentTopAlliances);
    }

    public RespGetAlliancesLeaderBoard Clone() {
      return new RespGetAlliancesLeaderBoard(this);
    }

    public object CloneMessage() {
      return new RespGetAlliancesLeaderBoard(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetAlliancesLeaderBoard);
    }

    /// <summary>
    /// Null, or a different type turned into null by the object overload, gives false, and the same
    /// reference short-circuits to true. Otherwise both lists must match under Comparator.Equals,
    /// checked in field order.
    /// </summary>
    public bool Equals(RespGetAlliancesLeaderBoard other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(alliances, other.alliances)) return false;
      if(!protobuf.Comparator.Equals(lastTournamentTopAlliances, other.lastTournamentTopAlliances)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      hash ^= alliances.GetHashCode();
      hash ^= lastTournamentTopAlliances.GetHashCode();
      return hash;
    }

    public void WriteTo(proto::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, alliancesMeta, alliances);
      protobuf.FieldCodec.WriteTo(output, lastTournamentTopAlliancesMeta, lastTournamentTopAlliances);
    }

    public int CalculateSize() {
      var size = 0;
      size += protobuf.FieldCodec.CalculateSize(alliancesMeta, alliances);
      size += protobuf.FieldCodec.CalculateSize(lastTournamentTopAlliancesMeta, lastTournamentTopAlliances);
      return size;
    }

    /// <summary>
    /// Appends rather than replaces: merging a message with 3 alliances into one with 2 leaves 5.
    /// AddRange copies element references, so the merged entries are the same AllianceSearchInfo
    /// objects held by other. A null other is a no-op.
    /// </summary>
    public void MergeFrom(RespGetAlliancesLeaderBoard other) {
      if (other == null) {
        return;
      }
      alliances.AddRange(other.alliances);
      lastTournamentTopAlliances.AddRange(other.lastTournamentTopAlliances);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. Unknown field numbers are skipped,
    /// so a reply carrying extra fields still parses. Each occurrence of field 1 or 2 appends what
    /// FieldCodec decodes, so elements build up across the stream instead of replacing earlier
    /// ones.
    /// </summary>
    public void ReadFrom(proto::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            FieldCodec.ReadInto(input, alliancesMeta, v => alliances.Add(v) );
            break;
          case 2:
            FieldCodec.ReadInto(input, lastTournamentTopAlliancesMeta, v => lastTournamentTopAlliances.Add(v) );
            break;
        }
      }
    }
  }
}
