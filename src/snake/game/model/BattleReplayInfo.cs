/*
 * Records one battle replay as a protobuf message under field numbers 1 to 7: an id, the initial
 * state of each player, an optional nested result, an end time and three string identifiers.
 * WriteTo and CalculateSize test the same conditions in the same order, so the size matches the
 * bytes written, and a change to one must be made in the other too. ReadFrom fills fields by tag
 * and MergeFrom folds in another instance. Both append to players and merge into result rather
 * than replacing it.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace snake.game.model {
public class BattleReplayInfo : pb::IMessage<BattleReplayInfo> {
	public string replayId;
	public List<snake.model.BattlePlayerInitTO> players = new List<snake.model.BattlePlayerInitTO>();
	public snake.model.BattleResultTO result;
	public long battleEndTime;
	public string mapLevelTemplateId;
	public string playerId;
	public string worldMapNodeId;

	public BattleReplayInfo() {
	}

	/// <summary>
	/// Strings and the long are copied by assignment, which strings allow since they are immutable.
	/// players and result are passed through protobuf.Cloner instead, and a null result stays null.
	/// </summary>
	public BattleReplayInfo (BattleReplayInfo other) : this(){
		replayId = other.replayId;
		players = protobuf.Cloner.Clone(other.players);
		if(other.result != null) {
			result = protobuf.Cloner.Clone(other.result);
		} else {
			result = null;
		}
		battleEndTime = other.battleEndTime;
		mapLevelTemplateId = other.mapLevelTemplateId;
		playerId = other.playerId;
		worldMapNodeId = other.worldMapNodeId;
	}
	public BattleReplayInfo Clone(){
		return new BattleReplayInfo(this);
	}
	public object CloneMessage(){
		return new BattleReplayInfo(this);
	}
	public override bool Equals (object other) {
		return Equals(other as BattleReplayInfo);
	}

	public bool Equals(BattleReplayInfo other) {
		if (ReferenceEquals(other, null)) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!protobuf.Comparator.Equals(this.replayId, other.replayId)) return false;
		if (!protobuf.Comparator.Equals(this.players, other.players)) return false;
		if (!protobuf.Comparator.Equals(this.result, other.result)) return false;
		if (this.battleEndTime != other.battleEndTime) return false;
		if (!protobuf.Comparator.Equals(this.mapLevelTemplateId, other.mapLevelTemplateId)) return false;
		if (!protobuf.Comparator.Equals(this.playerId, other.playerId)) return false;
		if (!protobuf.Comparator.Equals(this.worldMapNodeId, other.worldMapNodeId)) return false;
		return true;
	}

	public override int GetHashCode() {
		int hash = 1;
		// Null and empty strings add nothing, like the zero and null checks below, so an instance
		// with every field at its default keeps the starting hash of 1.
		if (replayId != null && replayId.Length != 0) hash ^= replayId.GetHashCode();
		// The players list is hashed by its contents, in order.
		hash ^= protobuf.Comparator.GetHashCode(players);
		if (result != null) hash ^= result.GetHashCode();
		if (battleEndTime != 0L) hash ^= battleEndTime.GetHashCode();
		if (mapLevelTemplateId != null && mapLevelTemplateId.Length != 0) hash ^= mapLevelTemplateId.GetHashCode();
		if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
		if (worldMapNodeId != null && worldMapNodeId.Length != 0) hash ^= worldMapNodeId.GetHashCode();
		return hash;
	}

	public void WriteTo(pb::CodedOutputStream output) {
		// Strings are written whenever non-null, empty ones included. An empty replayId goes out
		// as tag 1 with length 0 and reads back as an empty string, not null.
		if (replayId != null) {
			output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(replayId);
		}
		protobuf.FieldCodec.WriteTo(output, playersMeta, players);
		if (result != null) {
			output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
			output.WriteMessage(result);
		}
		if (battleEndTime != 0L) {
			output.WriteTag(4, pb::WireFormat.WireType.Varint);
			output.WriteInt64(battleEndTime);
		}
		if (mapLevelTemplateId != null) {
			output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(mapLevelTemplateId);
		}
		if (playerId != null) {
			output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(playerId);
		}
		if (worldMapNodeId != null) {
			output.WriteTag(7, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(worldMapNodeId);
		}
	}

	public int CalculateSize() {
		int size = 0;
		if (replayId != null) {
			// The 1 is the tag byte, which covers field numbers up to 15. For replayId "abc" this
			// gives 1 + (1 length byte + 3 bytes) = 5.
			size += 1 + pb::CodedOutputStream.ComputeStringSize(replayId);
		}
		size += protobuf.FieldCodec.CalculateSize(playersMeta, players);
		if (result != null) {
			size += 1 + pb::CodedOutputStream.ComputeMessageSize(result);
		}
		if (battleEndTime != 0L) {
			size += 1 + pb::CodedOutputStream.ComputeInt64Size(battleEndTime);
		}
		if (mapLevelTemplateId != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(mapLevelTemplateId);
		}
		if (playerId != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(playerId);
		}
		if (worldMapNodeId != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(worldMapNodeId);
		}
		return size;
	}

	/// <summary>
	/// Every scalar field is copied from other as it stands, so a null string or a zero end time
	/// there replaces the value here. players grows by other's entries, and a non-null result is
	/// merged into this one, which is created empty first if needed.
	/// </summary>
	public void MergeFrom(BattleReplayInfo other) {
		if (other == null) {
			return;
		}
		replayId = other.replayId;
		players.AddRange(other.players);
		if (other.result != null) {
			if (result == null) {
				result = new snake.model.BattleResultTO();
			}
			result.MergeFrom(other.result);
		}
		battleEndTime = other.battleEndTime;
		mapLevelTemplateId = other.mapLevelTemplateId;
		playerId = other.playerId;
		worldMapNodeId = other.worldMapNodeId;
	}

	public void ReadFrom(pb::CodedInputStream input) {
		uint tag;
		while ((tag = input.ReadTag()) != 0) {
			int field = pb::WireFormat.GetTagFieldNumber(tag);
			switch (field) {
				default:
           			input.SkipLastField();
					break;
				case 1:
				{
					replayId = input.ReadString();
					break;
				}
				case 2:
				{
					protobuf.FieldCodec.ReadInto(input, playersMeta, v=>players.Add(v));
					break;
				}
				case 3:
				{
					// A repeated tag 3 merges into the result already read instead of replacing
					// it.
					if(result == null) {
						result = new snake.model.BattleResultTO();
					}
					input.ReadMessage(result);
					break;
				}
				case 4:
				{
					battleEndTime = input.ReadInt64();
					break;
				}
				case 5:
				{
					mapLevelTemplateId = input.ReadString();
					break;
				}
				case 6:
				{
					playerId = input.ReadString();
					break;
				}
				case 7:
				{
					worldMapNodeId = input.ReadString();
					break;
				}
			}
		}
	}

	//meta data for fields
	public static protobuf.FieldMeta<snake.model.BattlePlayerInitTO> playersMeta = new protobuf.FieldMeta<snake.model.BattlePlayerInitTO> (false /*no packed*/, 2, pb::WireFormat.WireType.LengthDelimited,
		new protobuf.MessageClassCodec<snake.model.BattlePlayerInitTO>(() => new snake.model.BattlePlayerInitTO()));
}
}
