/*
 * Runs a last-snake-standing rule where each player snake has totalPlayerLives lives.
 * ShouldRespawnSnake lets a snake back while its death count is below that number, and
 * IsBattleEnded ends the battle once all but one player count as dead. On each player snake death
 * OnSnakeKilled adds 1 to that player's own team battleTeamScore. GetBattleResult ranks player
 * snakes by fewest deaths, and the single setting travels as protobuf field 1.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.model;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.wins
{
	public class KillPlayerSnake : WinCondition, IMessage<KillPlayerSnake>, IEquatable<KillPlayerSnake>, IDeepCloneable<KillPlayerSnake>
	{
		public int totalPlayerLives;

		public KillPlayerSnake()
		{
		}

		public KillPlayerSnake (KillPlayerSnake other) : 
			this()
		{
			totalPlayerLives = other.totalPlayerLives;
		}

		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
			SnakeService snakeService = context.repositoryFactory.snakeService;
			// Either test is enough to skip, so only player snakes add a point to their team.
			if (snakeService.IsSnakeNPC(snakeTO) || snakeService.IsSnakeMirror(snakeTO))
				return;
			
			BattleTeamProgressTO teamProgress = context.progress.GetTeamProgressByPlayer(snakeTO.mappedPlayerId);
			teamProgress.battleTeamScore = teamProgress.battleTeamScore + 1;
		}

		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			// E.g. with totalPlayerLives 3 a snake whose numberOfTimesDied is 0, 1 or 2 respawns
			// and one at 3 does not; at 0 lives no snake respawns.
			if (snakeTO.numberOfTimesDied < this.totalPlayerLives) {
				return true;
			}
			return false;
		}

		public override bool IsBattleEnded(BattleProcessContext context) {
			// With playerCount 4 the battle ends once 3 snakes count as dead; with playerCount 1
			// the threshold is 0 and it ends at once.
			int numDead = GetNumberOfDeadPlayerSnakes (context, totalPlayerLives);
			return numDead >= (context.tickConstants.mapTemplate.playerCount - 1);
		}

		public override BattleResultTO GetBattleResult(BattleProcessContext context) {
			SnakeService snakeService = context.repositoryFactory.snakeService;
			BattleOngoingTO battle = context.progress;
			// Stays int.MaxValue when there are no player snakes, and then both lists stay empty.
			int min_numberOfTimesDied = int.MaxValue;
			foreach (var itr_snake in battle.snakes) {
				if (snakeService.IsSnakeNPC (itr_snake) || snakeService.IsSnakeMirror (itr_snake))
					continue;
				if (itr_snake.numberOfTimesDied < min_numberOfTimesDied) {
					min_numberOfTimesDied = itr_snake.numberOfTimesDied;
				}
			}
			List<int> winners = new List<int>();
			List<int> losers = new List<int>();

			foreach (var itr_snake in battle.snakes) {
				if (snakeService.IsSnakeNPC (itr_snake) || snakeService.IsSnakeMirror (itr_snake))
					continue;
				// Every player snake tied for fewest deaths is a winner; e.g. deaths 1, 1, 3 give
				// two Draw results and one Lose.
				if (itr_snake.numberOfTimesDied == min_numberOfTimesDied) {
					winners.Add (itr_snake.mappedPlayerId);	
				} else {
					losers.Add (itr_snake.mappedPlayerId);
				}
			}


			BattleResultTO result = new BattleResultTO ();
			if (context.progress.result != null) {
				result.isVerified = context.progress.result.isVerified;
			}
			result.results = new List<BattlePlayerResultTO> ();
			if (winners.Count == 1) {
				int winnerId = winners [0];
				result.winnerIds.Add (winnerId);
				// The team id is read from context.progress.teams indexed by the winner's player
				// id.
				result.winnerTeamId = context.progress.teams [winnerId].teamId;
				BattlePlayerResultTO winnerResult = BattleResultHelper.CreatePlayerBattleResult (winnerId, BattleRewardType.Win);
				result.results.Add (winnerResult);
			} else {
				foreach (int itr_winnerId in winners) {
					BattlePlayerResultTO winnerResult = BattleResultHelper.CreatePlayerBattleResult (itr_winnerId, BattleRewardType.Draw);
					result.results.Add (winnerResult);
				}
			}
			foreach (int itr_loserId in losers) {
				BattlePlayerResultTO loserResult = BattleResultHelper.CreatePlayerBattleResult (itr_loserId, BattleRewardType.Lose);
				result.results.Add (loserResult);
			}

			return result;
		}
		
		public KillPlayerSnake Clone() {
			return new KillPlayerSnake(this);
		}
		public override object CloneMessage() {
			return new KillPlayerSnake(this);
		}
		public override bool Equals(object other)
		{
			return Equals(other as KillPlayerSnake);
		}
		public bool Equals(KillPlayerSnake other)
		{
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (totalPlayerLives != other.totalPlayerLives) return false;
			
			return true;
		}
		
		public override int GetHashCode() {
			int __h = 1;
			if (totalPlayerLives != 0) __h ^= totalPlayerLives.GetHashCode();

			return __h;
		}
		
		public override void WriteSubMessageTo(pb::CodedOutputStream output)
		{
			if (totalPlayerLives != 0) {
				// Raw tag byte 8 is field 1 with varint wire type (1 shifted left by 3, plus 0),
				// which ReadFrom's case 1 reads back and CalculateSubMessageSize counts as 1 byte.
				output.WriteRawTag(8);
				output.WriteInt32(totalPlayerLives);
			}
		}
		
		public override int CalculateSubMessageSize() {
			int __size = 0;
			if (totalPlayerLives != 0) {
				__size += 1 + pb::CodedOutputStream.ComputeInt32Size(totalPlayerLives);
			}
			return __size;
		}
		public void MergeFrom(KillPlayerSnake other)
		{
			if (other == null) {
				return;
			}
			totalPlayerLives = other.totalPlayerLives;
		}
		
		public override void ReadFrom(pb::CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						this.totalPlayerLives = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
	
}
