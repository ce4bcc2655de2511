/*
 * Tells a player what a battle paid out, as a protobuf message: currencies won, the trophy change,
 * whether they won, the map template and the battle mode. Field numbers are 1, 2 and 6 to 9, so a
 * tag 3, 4 or 5 in the stream falls to the default branch of ReadFrom and is skipped. Scalars are
 * written only when they differ from their default and strings only when non-null. CalculateSize
 * checks the same conditions as WriteTo.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace snake.game.model {
public class BattleRewardsNotificationTO : pb::IMessage<BattleRewardsNotificationTO> {
	public string battleId;
	public List<Currency> rewardedCurrencies = new List<Currency>();
	public int trophyChange;
	public bool isWinner;
	public string mapLevelTemplateId;
	public snake.gameconfig.BattleModeType battleModeType;

	public BattleRewardsNotificationTO() {
	}

	/// <summary>
	/// The two strings are assigned directly, which is fine because strings are immutable. The
	/// currency list comes from protobuf.Cloner rather than being shared by assignment.
	/// </summary>
	public BattleRewardsNotificationTO (BattleRewardsNotificationTO other) : this(){
		battleId = other.battleId;
		rewardedCurrencies = protobuf.Cloner.Clone(other.rewardedCurrencies);
		trophyChange = other.trophyChange;
		isWinner = other.isWinner;
		mapLevelTemplateId = other.mapLevelTemplateId;
		battleModeType = other.battleModeType;
	}
	public BattleRewardsNotificationTO Clone(){
		return new BattleRewardsNotificationTO(this);
	}
	public object CloneMessage(){
		return new BattleRewardsNotificationTO(this);
	}
	public override bool Equals (object other) {
		return Equals(other as BattleRewardsNotificationTO);
	}

	public bool Equals(BattleRewardsNotificationTO other) {
		if (ReferenceEquals(other, null)) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!protobuf.Comparator.Equals(this.battleId, other.battleId)) return false;
		if (!protobuf.Comparator.Equals(this.rewardedCurrencies, other.rewardedCurrencies)) return false;
		if (this.trophyChange != other.trophyChange) return false;
		if (this.isWinner != other.isWinner) return false;
		if (!protobuf.Comparator.Equals(this.mapLevelTemplateId, other.mapLevelTemplateId)) return false;
		if (this.battleModeType != other.battleModeType) return false;
		return true;
	}

	public override int GetHashCode() {
		int hash = 1;
		if (battleId != null && battleId.Length != 0) hash ^= battleId.GetHashCode();
		hash ^= protobuf.Comparator.GetHashCode(rewardedCurrencies);
		if (trophyChange != 0) hash ^= trophyChange.GetHashCode();
		if (isWinner != false) hash ^= isWinner.GetHashCode();
		if (mapLevelTemplateId != null && mapLevelTemplateId.Length != 0) hash ^= mapLevelTemplateId.GetHashCode();
		// PvELevel is treated as the default. It is neither hashed nor written, so a
		// reader that gets no tag 9 keeps that value.
		if (battleModeType != snake.gameconfig.BattleModeType.PvELevel) hash ^= battleModeType.GetHashCode();
		return hash;
	}

	public void WriteTo(pb::CodedOutputStream output) {
		if (battleId != null) {
			output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(battleId);
		}
		protobuf.FieldCodec.WriteTo(output, rewardedCurrenciesMeta, rewardedCurrencies);
		// trophyChange is a signed int32 written as a plain varint, so a negative value is
		// sign-extended to 10 bytes. With its tag, -1 costs 11 bytes.
		if (trophyChange != 0) {
			output.WriteTag(6, pb::WireFormat.WireType.Varint);
			output.WriteInt32(trophyChange);
		}
		// Only true is written, so a fresh instance that reads no tag 7 leaves isWinner false.
		if (isWinner != false) {
			output.WriteTag(7, pb::WireFormat.WireType.Varint);
			output.WriteBool(isWinner);
		}
		if (mapLevelTemplateId != null) {
			output.WriteTag(8, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(mapLevelTemplateId);
		}
		if (battleModeType != snake.gameconfig.BattleModeType.PvELevel) {
			output.WriteTag(9, pb::WireFormat.WireType.Varint);
			output.WriteEnum((int) battleModeType);
		}
	}

	public int CalculateSize() {
		int size = 0;
		if (battleId != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(battleId);
		}
		size += protobuf.FieldCodec.CalculateSize(rewardedCurrenciesMeta, rewardedCurrencies);
		if (trophyChange != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(trophyChange);
		}
		if (isWinner != false) {
			size += 1 + pb::CodedOutputStream.ComputeBoolSize(isWinner);
		}
		if (mapLevelTemplateId != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(mapLevelTemplateId);
		}
		if (battleModeType != snake.gameconfig.BattleModeType.PvELevel) {
			size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) battleModeType);
		}
		return size;
	}

	/// <summary>
	/// Every scalar field, the enum included, is taken from other even when it is null, 0, false or
	/// PvELevel, so the merge overwrites rather than fills gaps. Currencies are appended.
	/// </summary>
	public void MergeFrom(BattleRewardsNotificationTO other) {
		if (other == null) {
			return;
		}
		battleId = other.battleId;
		rewardedCurrencies.AddRange(other.rewardedCurrencies);
		trophyChange = other.trophyChange;
		isWinner = other.isWinner;
		mapLevelTemplateId = other.mapLevelTemplateId;
		battleModeType = other.battleModeType;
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
					battleId = input.ReadString();
					break;
				}
				case 2:
				{
					// Each tag 2 occurrence adds to rewardedCurrencies, so reading into a used
					// instance keeps the earlier entries.
					protobuf.FieldCodec.ReadInto(input, rewardedCurrenciesMeta, v=>rewardedCurrencies.Add(v));
					break;
				}
				case 6:
				{
					trophyChange = input.ReadInt32();
					break;
				}
				case 7:
				{
					isWinner = input.ReadBool();
					break;
				}
				case 8:
				{
					mapLevelTemplateId = input.ReadString();
					break;
				}
				case 9:
				{
					// The enum is read as a raw int and cast, so a number with no named member is
					// kept as that number rather than rejected.
					battleModeType = (snake.gameconfig.BattleModeType) input.ReadEnum();
					break;
				}
			}
		}
	}

	//meta data for fields
	public static protobuf.FieldMeta<Currency> rewardedCurrenciesMeta = new protobuf.FieldMeta<Currency> (false /*no packed*/, 2, pb::WireFormat.WireType.LengthDelimited,
		new protobuf.MessageClassCodec<Currency>(() => new Currency()));
}
}
