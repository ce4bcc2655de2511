/*
 * Runs a loot-collection win rule for a battle: player snakes carry loot, lose it when they die,
 * and a team whose score reaches totalLootToCollect starts a countdown to the end. OnSnakeKilled
 * takes a dead player snake's loot off its team score and has the loot service drop it where the
 * snake died, and ShouldRespawnSnake allows every respawn. IsBattleEnded is polled against the
 * shared context.progress, where it sets and clears battleEndByPlayerTick, and it reports the end
 * once tickNum reaches that mark. GetBattleResult then sums the loot each team's snakes carry into
 * LootTeam records to hand out Win, Lose or Draw.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.model;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.wins
{
	public class CollectLoot : WinCondition, IMessage<CollectLoot>, IEquatable<CollectLoot>, IDeepCloneable<CollectLoot>
	{
		/// <summary>
		/// Threshold used twice: IsBattleEnded compares each team's battleTeamScore with it, and
		/// GetBattleResult needs the top team loot total to reach it before any team wins.
		/// </summary>
		public int totalLootToCollect;
		/// <summary>
		/// Ticks added to tickNum when a team first reaches the threshold; the battle ends once
		/// tickNum catches up with that mark.
		/// </summary>
		public int holdToWinTicks;

		public CollectLoot()
		{
		}

		/// <summary>
		/// Copy constructor behind Clone and CloneMessage; both settings are ints, so the copy is
		/// independent.
		/// </summary>
		public CollectLoot(CollectLoot other) : 
			this()
		{
			totalLootToCollect = other.totalLootToCollect;
			holdToWinTicks = other.holdToWinTicks;
		}
		/// <summary>
		/// For a player snake only: e.g. a snake holding 7 in a team scored 12 leaves the team at
		/// 5, the snake at 0, and 7 loot dropped at its position.
		/// </summary>
		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
			SnakeService snakeService = context.repositoryFactory.snakeService;
			// Either test is enough to skip, so a snake that is NPC or mirror keeps
			// its loot.
			if (snakeService.IsSnakeNPC(snakeTO) || snakeService.IsSnakeMirror(snakeTO))
				return;

			// Read before zeroing so the amount subtracted and dropped is what the snake held.
			Int32 dropLoot = snakeTO.lootCollected;
			snakeTO.lootCollected = 0;
			BattleTeamProgressTO teamProgress = context.progress.GetTeamProgressByPlayer(snakeTO.mappedPlayerId);
			teamProgress.battleTeamScore = teamProgress.battleTeamScore - dropLoot;
			context.repositoryFactory.lootService.DropLoot(dropLoot, context, snakeTO.snakePosition);
		}
		
		/// <summary>
		/// Returns true for every snake, NPC and mirror snakes included.
		/// </summary>
		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			return true;
		}

		/// <summary>
		/// Returns true only through the countdown check at the top; the rest arms or disarms
		/// battleEndByPlayerTick and returns false.
		/// </summary>
		public override bool IsBattleEnded(BattleProcessContext context) {
			// A positive mark means a countdown is running; 0 or less means none.
			if (context.progress.battleEndByPlayerTick > 0 && context.progress.battleEndByPlayerTick <= context.progress.tickNum) {
				return true;
			}

			bool haveWinner = false;
			// Stops at the first team at or over the threshold; which team does not matter here,
			// only that one exists.
			for (int i = 0; i < context.tickConstants.battleInitSettings.teamIds.Count; i++) {
				Int32 itr_teamId = context.tickConstants.battleInitSettings.teamIds[i];
				BattleTeamProgressTO itr_teamProgress = context.progress.GetTeamProgressByTeamId(itr_teamId);
				if (itr_teamProgress.battleTeamScore >= totalLootToCollect) {
					haveWinner = true;
					break;
				}
			}

			if (haveWinner) {
				// Armed only once, so later ticks over the threshold do not push the end back;
				// e.g. reached at tick 100 with holdToWinTicks 50 gives 150, and the top check
				// ends the battle at tick 150.
				if (context.progress.battleEndByPlayerTick <= 0) {
					context.progress.battleEndByPlayerTick = context.progress.tickNum + this.holdToWinTicks;
				}
			} else {
				// When no team is at the threshold any more, for example after a death dropped
				// loot, the countdown is cancelled and must start over.
				context.progress.battleEndByPlayerTick = 0;
			}

			return false;
		}

		/// <summary>
		/// Scores from the lootCollected each player snake carries, not from battleTeamScore, and
		/// leaves out NPC and mirror snakes.
		/// </summary>
		public override BattleResultTO GetBattleResult(BattleProcessContext context) {
			SnakeService snakeService = context.repositoryFactory.snakeService;

			BattleOngoingTO battle = context.progress;
			Dictionary<int, LootTeam> lootTeams = new Dictionary<int, LootTeam>();
			Dictionary<int, int> playerLootCollections = new Dictionary<int, int>();
			int maxPlayerLootCollected = 0;
			foreach(var itr_snake in battle.snakes) {
				if (snakeService.IsSnakeNPC(itr_snake) || snakeService.IsSnakeMirror(itr_snake))
					continue;
				int teamId = context.progress.playerProgress[itr_snake.mappedPlayerId].teamId;
				LootTeam lootTeam;
				if (lootTeams.ContainsKey(teamId)) {
					lootTeam = lootTeams[teamId];
				} else {
					lootTeam = new LootTeam();
					lootTeams[teamId] = lootTeam;
					lootTeam.teamId = teamId;
				}
				lootTeam.players.Add(itr_snake.mappedPlayerId);
				lootTeam.totalLoot += itr_snake.lootCollected;
				// maxPlayerLootCollected is compared after each addition to a team sum, so after
				// the loop it holds the highest team total.
				if (maxPlayerLootCollected < lootTeam.totalLoot) {
					maxPlayerLootCollected = lootTeam.totalLoot;
				}
				playerLootCollections[itr_snake.mappedPlayerId] = itr_snake.lootCollected;
			}

			List<LootTeam> winners = new List<LootTeam> ();
			List<LootTeam> losers = new List<LootTeam> ();
			foreach(var itr_lootTeam in lootTeams.Values) {
				// A team wins only if the top total reaches totalLootToCollect and the team has
				// that total; e.g. threshold 10 with totals 12, 12, 5 gives two winners, while
				// totals 8 and 5 give none.
				if (maxPlayerLootCollected >= totalLootToCollect && itr_lootTeam.totalLoot == maxPlayerLootCollected) {
					winners.Add (itr_lootTeam);
				} else {
					losers.Add (itr_lootTeam);
				}
			}

			BattleResultTO result = new BattleResultTO ();
			if (context.progress.result != null) {
				result.isVerified = context.progress.result.isVerified;
			}
			result.results = new List<BattlePlayerResultTO> ();
			result.rankings = new List<BattlePlayerRankTO> ();
			// One winner: its players get Win and every other team Lose; a tie or no winner gives
			// every team Draw.
			if (winners.Count == 1) {
				LootTeam winner = winners[0];
				result.winnerTeamId = winner.teamId;
				result.winnerIds.AddRange (winner.players);
				this.CreatePlayerBattleResult (result, BattleRewardType.Win, winner, playerLootCollections);
				foreach (var itr_loser in losers) {
					this.CreatePlayerBattleResult (result, BattleRewardType.Lose, itr_loser, playerLootCollections);
				}
			} else if (winners.Count > 1) {
				foreach (var itr_winner in winners) {
					this.CreatePlayerBattleResult (result, BattleRewardType.Draw, itr_winner, playerLootCollections);
				}
				foreach (var itr_loser in losers) {
					this.CreatePlayerBattleResult (result, BattleRewardType.Draw, itr_loser, playerLootCollections);
				}
			} else if (winners.Count == 0) {
				foreach (var itr_loser in losers) {
					this.CreatePlayerBattleResult (result, BattleRewardType.Draw, itr_loser, playerLootCollections);
				}
			}

			return result;
		}

		/// <summary>
		/// Adds one result and one ranking per player of a single team; position restarts at 1 for
		/// each team, follows the HashSet's enumeration order, and each ranking carries that
		/// player's loot.
		/// </summary>
		private void CreatePlayerBattleResult(BattleResultTO result, BattleRewardType rewardType, LootTeam lootTeam, Dictionary<int, int> playersLootCollected) {
			int position = 1;
			foreach (var itr_playerId in lootTeam.players) {
				BattlePlayerResultTO winnerResult = BattleResultHelper.CreatePlayerBattleResult (itr_playerId, rewardType);
				result.results.Add (winnerResult);
				BattlePlayerRankTO rank = BattleResultHelper.CreatePlayerBattleRank(itr_playerId, position++, playersLootCollected[itr_playerId]);
				result.rankings.Add (rank);
			}
		}

		public CollectLoot Clone() {
			return new CollectLoot(this);
		}
		public override object CloneMessage() {
			return new CollectLoot(this);
		}
		public override bool Equals(object other)
		{
			return Equals(other as CollectLoot);
		}
		public bool Equals(CollectLoot other)
		{
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (totalLootToCollect != other.totalLootToCollect) return false;
			if (holdToWinTicks != other.holdToWinTicks) return false;
			
			return true;
		}
		
		/// <summary>
		/// Zero fields are left out, as the writer omits them; Equals compares the same two fields,
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			int __h = 1;
			if (totalLootToCollect != 0) __h ^= totalLootToCollect.GetHashCode();
			if (holdToWinTicks != 0) __h ^= holdToWinTicks.GetHashCode();

			return __h;
		}
		
		
		/// <summary>
		/// Writes only non-zero fields; CalculateSubMessageSize must keep the same conditions so
		/// its size matches the bytes written.
		/// </summary>
		public override void WriteSubMessageTo(pb::CodedOutputStream output)
		{
			if (totalLootToCollect != 0) {
				output.WriteTag(101, pb::WireFormat.WireType.Varint);
				output.WriteInt32(totalLootToCollect);
			}
			if (holdToWinTicks != 0) {
				output.WriteTag(102, pb::WireFormat.WireType.Varint);
				output.WriteInt32(holdToWinTicks);
			}
		}
		
		public override int CalculateSubMessageSize() {
			int __size = 0;
			if (totalLootToCollect != 0) {
				__size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(totalLootToCollect);
			}
			if (holdToWinTicks != 0) {
				__size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(holdToWinTicks);
			}
			return __size;
		}
		/// <summary>
		/// Overwrites both settings from other even when they are 0; a null other leaves this
		/// unchanged.
		/// </summary>
		public void MergeFrom(CollectLoot other)
		{
			if (other == null) {
				return;
			}
			totalLootToCollect = other.totalLootToCollect;
			holdToWinTicks = other.holdToWinTicks;
		}
		
		/// <summary>
		/// Reads tags until ReadTag returns 0 at the end of input; other field numbers are skipped,
		/// so only 101 and 102 change state.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 101: {
						this.totalLootToCollect = input.ReadInt32();
						break;
					}
					case 102: {
						this.holdToWinTicks = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
	
}
/// <summary>
/// GetBattleResult's per-team tally: players holds the team's player ids and totalLoot the sum of
/// their carried loot.
/// </summary>
class LootTeam {
	public int totalLoot = 0;
	public int teamId = 0;
	public HashSet<int> players = new HashSet<int>();
}
