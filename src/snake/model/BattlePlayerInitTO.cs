/*
 * Holds one player's starting data for a battle (identity, team, deck heroes, trophy counts, level
 * and flags) and moves it through the protobuf wire format. WriteTo and CalculateSize walk the
 * same fields under the same conditions, so the size computed beforehand matches the bytes
 * written. ReadFrom dispatches on field number and appends deck entries. The two spawn helpers
 * filter the deck against a per-player set of hero template ids that have already been used,
 * looked up by mappedPlayerId.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using System.Collections.Generic;
using protobuf;

namespace snake.model {
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public class BattlePlayerInitTO : pb::IMessage<BattlePlayerInitTO> {
	/// <summary>
	/// Describes the deck on the wire as field 5, length-delimited, which matches case 5 in
	/// ReadFrom. Its codec builds a fresh BattlePlayerInitHeroTO for each entry it reads.
	/// </summary>
	public static FieldMeta<BattlePlayerInitHeroTO> initDeckHerosMeta = new FieldMeta<BattlePlayerInitHeroTO>(false, 5, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattlePlayerInitHeroTO>(() => new BattlePlayerInitHeroTO()));
	
	public string id;
	public int mappedPlayerId;
	public int teamId;
	/// <summary>
	/// Starts as an empty list, so a new instance can be serialized, merged or filtered without a
	/// null check on the deck.
	/// </summary>
	public List<BattlePlayerInitHeroTO> initDeckHeros = new List<BattlePlayerInitHeroTO>();
	public int trophiesWin;
	public int trophiesLose;
	public int trophiesDraw;
	public int currentTrophies;
	public int playerLevel;
	public bool isBot;
	public string playerProfileIconId;
	public string playerName;
	public int minionLevel;
	public bool isBeginner;

	public BattlePlayerInitTO() {
	}
	
	public BattlePlayerInitTO(BattlePlayerInitTO other) : this() {
		id = other.id;
		mappedPlayerId = other.mappedPlayerId;
		teamId = other.teamId;
		// The deck goes through Cloner.Clone, while strings are assigned directly because they are
		// immutable and can be shared.
		initDeckHeros = Cloner.Clone(other.initDeckHeros);
		trophiesWin = other.trophiesWin;
		trophiesLose = other.trophiesLose;
		trophiesDraw = other.trophiesDraw;
		currentTrophies = other.currentTrophies;
		playerLevel = other.playerLevel;
		isBot = other.isBot;
		playerProfileIconId = other.playerProfileIconId;
		playerName = other.playerName;
		minionLevel = other.minionLevel;
		isBeginner = other.isBeginner;
	}
	
    /// <summary>
    /// Builds a new list of the deck heroes whose heroTemplateId is not in usedHeroes, keeping deck
    /// order. For deck [A, B, C] and usedHeroes {B} it returns [A, C]. Capacity is set to the deck
    /// size, the most the result can hold.
    /// </summary>
    public List<BattlePlayerInitHeroTO> GetAvailableHeroesToSpawnFromDeck(HashSet<string> usedHeroes)
    {
        List<BattlePlayerInitHeroTO> ret = new List<BattlePlayerInitHeroTO>(initDeckHeros.Count);

        foreach (BattlePlayerInitHeroTO hero in initDeckHeros)
        {
            bool isAlreadyUsed = usedHeroes.Contains(hero.heroTemplateId);
            if (!isAlreadyUsed)
            {
                ret.Add(hero);
            }
        }

        return ret;
    }

    /// <summary>
    /// With no entry for this player, TryGetValue leaves usedHeroes null. In that case, or with an
    /// empty set, the method returns initDeckHeros itself rather than a copy, so a caller that
    /// changes the result changes the deck. Otherwise it returns a new filtered list.
    /// </summary>
    public List<BattlePlayerInitHeroTO> GetAvailableHeroesToSpawn(Dictionary<int, HashSet<string>> usedHeroesByPlayer)
    {
        HashSet<string> usedHeroes;
        usedHeroesByPlayer.TryGetValue(mappedPlayerId, out usedHeroes);

        if (usedHeroes != null && usedHeroes.Count > 0)
        {
            return GetAvailableHeroesToSpawnFromDeck(usedHeroes);
        }

        return initDeckHeros;
    }

	public BattlePlayerInitTO Clone() {
		return new BattlePlayerInitTO(this);
	}

	public object CloneMessage() {
		return new BattlePlayerInitTO(this);
	}

	/// <summary>
	/// Any object that is not a BattlePlayerInitTO, including null, becomes null through 'as' and
	/// so compares unequal.
	/// </summary>
	public override bool Equals(object other) {
		return Equals(other as BattlePlayerInitTO);
	}
	
	public bool Equals(BattlePlayerInitTO other) {
		if (ReferenceEquals(other, null)) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!Comparator.Equals(id, other.id)) return false;
		if (mappedPlayerId != other.mappedPlayerId) return false;
		if (teamId != other.teamId) return false;
		if (!Comparator.Equals(initDeckHeros, other.initDeckHeros)) return false;
		if (trophiesWin != other.trophiesWin) return false;
		if (trophiesLose != other.trophiesLose) return false;
		if (trophiesDraw != other.trophiesDraw) return false;
		if (currentTrophies != other.currentTrophies) return false;
		if (playerLevel != other.playerLevel) return false;
		if (isBot != other.isBot) return false;
		if (!Comparator.Equals(playerProfileIconId, other.playerProfileIconId)) return false;
		if (!Comparator.Equals(playerName, other.playerName)) return false;
		if (minionLevel != other.minionLevel) return false;
		if (isBeginner != other.isBeginner) return false;
		return true;
	}

	/// <summary>
	/// Zero, false and empty values are skipped so they leave the hash unchanged. The deck list
	/// adds a hash built from its heroes in order.
	/// </summary>
	public override int GetHashCode() {
		// XOR ignores order, so two fields holding the same value cancel out. For example, teamId
		// 3 and trophiesWin 3 give 1 ^ 3 ^ 3 = 1, the same hash as when both are zero.
		int hash = 1;
		if (!string.IsNullOrEmpty(id)) hash ^= id.GetHashCode();
		if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
		if (teamId != 0) hash ^= teamId.GetHashCode();
		hash ^= Comparator.GetHashCode(initDeckHeros);
		if (trophiesWin != 0) hash ^= trophiesWin.GetHashCode();
		if (trophiesLose != 0) hash ^= trophiesLose.GetHashCode();
		if (trophiesDraw != 0) hash ^= trophiesDraw.GetHashCode();
		if (currentTrophies != 0) hash ^= currentTrophies.GetHashCode();
		if (playerLevel != 0) hash ^= playerLevel.GetHashCode();
		if (isBot != false) hash ^= isBot.GetHashCode();
		if (!string.IsNullOrEmpty(playerProfileIconId)) hash ^= playerProfileIconId.GetHashCode();
		if (!string.IsNullOrEmpty(playerName)) hash ^= playerName.GetHashCode();
		if (minionLevel != 0) hash ^= minionLevel.GetHashCode();
		if (isBeginner != false) hash ^= isBeginner.GetHashCode();
		return hash;
	}

	/// <summary>
	/// Each raw tag is the field number shifted left three bits plus the wire type. 10 is field 1
	/// length-delimited (1&lt;&lt;3 | 2), 16 is field 2 varint, and 98 is field 12
	/// length-delimited. Strings are written whenever they are non-null, so an empty id still goes
	/// out; numbers and bools are left off at zero or false.
	/// </summary>
	public void WriteTo(pb::CodedOutputStream output) {
		if (id != null) {
			output.WriteRawTag(10);
			output.WriteString(id);
		}
		if (mappedPlayerId != 0) {
			output.WriteRawTag(16);
			output.WriteInt32(mappedPlayerId);
		}
		if (teamId != 0) {
			output.WriteRawTag(24);
			output.WriteInt32(teamId);
		}
		FieldCodec.WriteTo(output, initDeckHerosMeta, initDeckHeros);
		if (trophiesWin != 0) {
			output.WriteRawTag(48);
			output.WriteInt32(trophiesWin);
		}
		if (trophiesLose != 0) {
			output.WriteRawTag(56);
			output.WriteInt32(trophiesLose);
		}
		if (trophiesDraw != 0) {
			output.WriteRawTag(64);
			output.WriteInt32(trophiesDraw);
		}
		if (currentTrophies != 0) {
			output.WriteRawTag(72);
			output.WriteInt32(currentTrophies);
		}
		if (playerLevel != 0) {
			output.WriteRawTag(80);
			output.WriteInt32(playerLevel);
		}
		if (isBot != false) {
			output.WriteRawTag(88);
			output.WriteBool(isBot);
		}
		if (playerProfileIconId != null) {
			output.WriteRawTag(98);
			output.WriteString(playerProfileIconId);
		}
		if (playerName != null) {
			output.WriteRawTag(106);
			output.WriteString(playerName);
		}
		if (minionLevel != 0) {
			output.WriteRawTag(112);
			output.WriteInt32(minionLevel);
		}
		if (isBeginner != false) {
			output.WriteRawTag(120);
			output.WriteBool(isBeginner);
		}
	}

	/// <summary>
	/// Every field number here is 15 or below, so each tag fits in one varint byte, hence the 1
	/// added per field. These conditions must stay identical to those in WriteTo, or the size will
	/// not match the bytes written.
	/// </summary>
	public int CalculateSize() {
		int size = 0;
		if (id != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
		}
		if (mappedPlayerId != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(mappedPlayerId);
		}
		if (teamId != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(teamId);
		}
		size += FieldCodec.CalculateSize(initDeckHerosMeta, initDeckHeros);
		if (trophiesWin != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(trophiesWin);
		}
		if (trophiesLose != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(trophiesLose);
		}
		if (trophiesDraw != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(trophiesDraw);
		}
		if (currentTrophies != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(currentTrophies);
		}
		if (playerLevel != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(playerLevel);
		}
		if (isBot != false) {
			size += 1 + pb::CodedOutputStream.ComputeBoolSize(isBot);
		}
		if (playerProfileIconId != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(playerProfileIconId);
		}
		if (playerName != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(playerName);
		}
		if (minionLevel != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(minionLevel);
		}
		if (isBeginner != false) {
			size += 1 + pb::CodedOutputStream.ComputeBoolSize(isBeginner);
		}
		return size;
	}

	/// <summary>
	/// Scalars and strings are overwritten from other even when other holds zero, false or null.
	/// The deck is appended instead: 2 heroes here and 3 in other leave 5, and the added entries
	/// are the same objects as in other.
	/// </summary>
	public void MergeFrom(BattlePlayerInitTO other) {
		if (other == null) {
			return;
		}
		id = other.id;
		mappedPlayerId = other.mappedPlayerId;
		teamId = other.teamId;
		initDeckHeros.AddRange(other.initDeckHeros);
		trophiesWin = other.trophiesWin;
		trophiesLose = other.trophiesLose;
		trophiesDraw = other.trophiesDraw;
		currentTrophies = other.currentTrophies;
		playerLevel = other.playerLevel;
		isBot = other.isBot;
		playerProfileIconId = other.playerProfileIconId;
		playerName = other.playerName;
		minionLevel = other.minionLevel;
		isBeginner = other.isBeginner;
	}

	public void ReadFrom(pb::CodedInputStream input) {
		uint tag;
		// ReadTag returns 0 at the end of input, which ends the loop. Cases match on field number
		// only. A scalar that appears twice keeps its last value, and unknown numbers are skipped.
		while ((tag = input.ReadTag()) != 0) {
			switch(pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
					id = input.ReadString();
					break;
				}
				case 2: {
					mappedPlayerId = input.ReadInt32();
					break;
				}
				case 3: {
					teamId = input.ReadInt32();
					break;
				}
				case 5: {
					// Entries are appended, so reading into an instance that already has heroes
					// keeps the existing ones.
					FieldCodec.ReadInto(input, initDeckHerosMeta, v => initDeckHeros.Add(v));
					break;
				}
				case 6: {
					trophiesWin = input.ReadInt32();
					break;
				}
				case 7: {
					trophiesLose = input.ReadInt32();
					break;
				}
				case 8: {
					trophiesDraw = input.ReadInt32();
					break;
				}
				case 9: {
					currentTrophies = input.ReadInt32();
					break;
				}
				case 10: {
					playerLevel = input.ReadInt32();
					break;
				}
				case 11: {
					isBot = input.ReadBool();
					break;
				}
				case 12: {
					playerProfileIconId = input.ReadString();
					break;
				}
				case 13: {
					playerName = input.ReadString();
					break;
				}
				case 14: {
					minionLevel = input.ReadInt32();
					break;
				}
				case 15: {
					isBeginner = input.ReadBool();
					break;
				}
			}
		}
	}
}
}
