/*
 * Carries a battle's outcome (winner ids, winning team, a verification flag, per-player results,
 * rankings and a coin amount) and converts it to and from the protobuf wire format. WriteTo and
 * CalculateSize follow the same fields under the same conditions. ReadFrom dispatches by field
 * number and appends to the three lists. GetPlayerRewardType searches the results for one player's
 * reward.
 */
using System.Collections.Generic;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using protobuf;

namespace snake.model {
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public class BattleResultTO : pb::IMessage<BattleResultTO> {
	/// <summary>
	/// The field numbers 2, 3 and 6 must match the cases in ReadFrom. Winner ids are varints; the
	/// two message lists are length-delimited.
	/// </summary>
	public static FieldMeta<int> winnerIdsMeta = new FieldMeta<int>(false, 2, pb::WireFormat.WireType.Varint, new Int32MessageCodec());
	public static FieldMeta<BattlePlayerResultTO> resultsMeta = new FieldMeta<BattlePlayerResultTO>(false, 3, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattlePlayerResultTO>(() => new BattlePlayerResultTO()));
	public static FieldMeta<BattlePlayerRankTO> rankingsMeta = new FieldMeta<BattlePlayerRankTO>(false, 6, pb::WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattlePlayerRankTO>(() => new BattlePlayerRankTO()));
	
	public List<int> winnerIds = new List<int>();
	public int winnerTeamId;
	public bool isVerified;
	public List<BattlePlayerResultTO> results = new List<BattlePlayerResultTO>();
	public List<BattlePlayerRankTO> rankings = new List<BattlePlayerRankTO>();
	public int winnerInGameCoins;

	public BattleResultTO() {
	}
	
	public BattleResultTO(BattleResultTO other) : this() {
		// winnerIds holds ints and goes through CloneImmutables, while the two message lists go
		// through Clone.
		winnerIds = Cloner.CloneImmutables(other.winnerIds);
		winnerTeamId = other.winnerTeamId;
		isVerified = other.isVerified;
		results = Cloner.Clone(other.results);
		rankings = Cloner.Clone(other.rankings);
		winnerInGameCoins = other.winnerInGameCoins;
	}

	/// <summary>
	/// Returns the rewardType of the first result whose mappedPlayerId matches, and Lose for a
	/// player with no result. With results for players 1 and 2, asking for player 3 returns Lose.
	/// </summary>
	public BattleRewardType GetPlayerRewardType(int mappedPlayerId)
	{
	    foreach (BattlePlayerResultTO result in results)
	    {
	        if (result.mappedPlayerId == mappedPlayerId)
	        {
	            return result.rewardType;
	        }
	    }

	    return BattleRewardType.Lose;
	}

	public BattleResultTO Clone() {
		return new BattleResultTO(this);
	}

	public object CloneMessage() {
		return new BattleResultTO(this);
	}

	public override bool Equals(object other) {
		return Equals(other as BattleResultTO);
	}
	
	public bool Equals(BattleResultTO other) {
		if (ReferenceEquals(other, null)) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!Comparator.Equals(winnerIds, other.winnerIds)) return false;
		if (winnerTeamId != other.winnerTeamId) return false;
		if (isVerified != other.isVerified) return false;
		if (!Comparator.Equals(results, other.results)) return false;
		if (!Comparator.Equals(rankings, other.rankings)) return false;
		if (winnerInGameCoins != other.winnerInGameCoins) return false;
		return true;
	}

	/// <summary>
	/// Lists add the hashes of their entries; scalars add theirs only when they differ from zero
	/// or false.
	/// </summary>
	public override int GetHashCode() {
		int hash = 1;
		hash ^= Comparator.GetHashCode(winnerIds);
		if (winnerTeamId != 0) hash ^= winnerTeamId.GetHashCode();
		if (isVerified != false) hash ^= isVerified.GetHashCode();
		hash ^= Comparator.GetHashCode(results);
		hash ^= Comparator.GetHashCode(rankings);
		if (winnerInGameCoins != 0) hash ^= winnerInGameCoins.GetHashCode();
		return hash;
	}

	/// <summary>
	/// Fields go out in the order 2, 4, 5, 3, 6, 7. Tag 32 is field 4 varint, 40 is field 5 and 56
	/// is field 7. ReadFrom picks fields by number rather than position, so this order reads back
	/// the same.
	/// </summary>
	public void WriteTo(pb::CodedOutputStream output) {
		FieldCodec.WriteTo(output, winnerIdsMeta, winnerIds);
		if (winnerTeamId != 0) {
			output.WriteRawTag(32);
			output.WriteInt32(winnerTeamId);
		}
		if (isVerified != false) {
			output.WriteRawTag(40);
			output.WriteBool(isVerified);
		}
		
		FieldCodec.WriteTo(output, resultsMeta, results);
		FieldCodec.WriteTo(output, rankingsMeta, rankings);
		if (winnerInGameCoins != 0) {
			output.WriteRawTag(56);
			output.WriteInt32(winnerInGameCoins);
		}
	}

	/// <summary>
	/// Each scalar adds one tag byte plus its value size, under the same conditions as in WriteTo.
	/// </summary>
	public int CalculateSize() {
		int size = 0;
		size += FieldCodec.CalculateSize(winnerIdsMeta, winnerIds);
		if (winnerTeamId != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(winnerTeamId);
		}
		if (isVerified != false) {
			size += 1 + pb::CodedOutputStream.ComputeBoolSize(isVerified);
		}
		size += FieldCodec.CalculateSize(resultsMeta, results);
		size += FieldCodec.CalculateSize(rankingsMeta, rankings);
		if (winnerInGameCoins != 0) {
			size += 1 + pb::CodedOutputStream.ComputeInt32Size(winnerInGameCoins);
		}
		return size;
	}

	/// <summary>
	/// Lists are appended to, and scalars are overwritten even when other holds zero or false.
	/// </summary>
	public void MergeFrom(BattleResultTO other) {
		if (other == null) {
			return;
		}
		winnerIds.AddRange(other.winnerIds);
		winnerTeamId = other.winnerTeamId;
		isVerified = other.isVerified;
		results.AddRange(other.results);
		rankings.AddRange(other.rankings);
		winnerInGameCoins = other.winnerInGameCoins;
	}

	public void ReadFrom(pb::CodedInputStream input) {
		uint tag;
		// The loop runs until ReadTag returns 0. Unknown field numbers are skipped, and the list
		// fields add to any entries already present.
		while ((tag = input.ReadTag()) != 0) {
			switch(pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 2: {
					FieldCodec.ReadInto(input, winnerIdsMeta, v => winnerIds.Add(v));
					break;
				}
				case 4: {
					winnerTeamId = input.ReadInt32();
					break;
				}
				case 5: {
					isVerified = input.ReadBool();
					break;
				}
				case 3: {
					FieldCodec.ReadInto(input, resultsMeta, v => results.Add(v));
					break;
				}
				case 6: {
					FieldCodec.ReadInto(input, rankingsMeta, v => rankings.Add(v));
					break;
				}
				case 7: {
					winnerInGameCoins = input.ReadInt32();
					break;
				}
			}
		}
	}
}
}
