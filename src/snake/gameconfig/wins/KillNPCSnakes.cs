/*
 * Runs a rule where players must kill numOfNPCSnakesToKill NPC snakes, with the battle ending
 * holdToWinTicks after a game-over condition is first seen. IsBattleEnded polls the private
 * GameOver on each call and keeps the countdown in context.progress.battleEndByPlayerTick, arming
 * it once and clearing it whenever GameOver turns false. GameOver holds when enough player snakes
 * are dead or enough NPCs are killed, but GetBattleResult records a winner only for the kill case.
 * Snakes never respawn and OnSnakeKilled does nothing.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.model;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.wins
{
	public class KillNPCSnakes : WinCondition, IMessage<KillNPCSnakes>, IEquatable<KillNPCSnakes>, IDeepCloneable<KillNPCSnakes>
	{
		/// <summary>
		/// Kill target compared with context.progress.numOfKilledNPCSnakes in both GameOver and
		/// GetBattleResult.
		/// </summary>
		public int numOfNPCSnakesToKill;
		public int holdToWinTicks;

		public KillNPCSnakes()
		{
		}

		public KillNPCSnakes (KillNPCSnakes other) : 
			this()
		{
			numOfNPCSnakesToKill = other.numOfNPCSnakesToKill;
			holdToWinTicks = other.holdToWinTicks;
		}

		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
		}

		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			return false;
		}

		/// <summary>
		/// E.g. GameOver first true at tick 200 with holdToWinTicks 30 sets the mark to 230, and
		/// the top check returns true from tick 230 on.
		/// </summary>
		public override bool IsBattleEnded(BattleProcessContext context) {
			if (context.progress.battleEndByPlayerTick > 0 && context.progress.battleEndByPlayerTick <= context.progress.tickNum) {
				return true;
			}
			// winByNPC is true for either GameOver branch, including the one where the player
			// snakes died.
			bool winByNPC = GameOver (context);
			if (winByNPC) {
				if (context.progress.battleEndByPlayerTick <= 0) {
					context.progress.battleEndByPlayerTick = context.progress.tickNum + this.holdToWinTicks;
				}
			} else {
				// Any tick where GameOver is false cancels the countdown, so it must restart from
				// that later tick.
				context.progress.battleEndByPlayerTick = 0;
			}

			return false;
		}

		private bool GameOver(BattleProcessContext context) {
			// Dead player snakes, counted with 1 as the helper's second argument, are compared
			// with mapTemplate.playerCount.
			int numDead = GetNumberOfDeadPlayerSnakes (context, 1);
			if (numDead >= context.tickConstants.mapTemplate.playerCount) {
				return true;
			}
			// At 0, the value when field 101 was never read, this holds from the start unless the
			// kill count is negative.
			if (context.progress.numOfKilledNPCSnakes >= numOfNPCSnakesToKill) {
				return true; 
			}
			return false;
		}

		public override BattleResultTO GetBattleResult(BattleProcessContext context) {
			BattleOngoingTO battle = context.progress;
			SnakeService snakeService = context.repositoryFactory.snakeService;
			BattleModelHelper battleModelHelper = context.repositoryFactory.battleModelHelper;
			BattleTickConstants battle_settings = context.tickConstants;

			BattleResultTO result = new BattleResultTO ();
			if (context.progress.result != null) {
				result.isVerified = context.progress.result.isVerified;
			}
			result.results = new List<BattlePlayerResultTO>();
			// If the kill target is not met, results stays empty and no winner is set, which is
			// the outcome when the players died first.
			if (context.progress.numOfKilledNPCSnakes >= numOfNPCSnakesToKill) {
				int firstPlayerTeamId = -1;
				// Only the first player snake in battle.snakes is recorded: it alone gets a Win
				// result and a winnerIds entry before the loop breaks.
				for (int i = 0; i < battle.snakes.Count; i++) {
					SnakeTO itr_snake = (SnakeTO)battle.snakes [i];
					if (!snakeService.IsSnakeNPC (itr_snake) && !snakeService.IsSnakeMirror (itr_snake)) {
						firstPlayerTeamId = battleModelHelper.GetTeamId (itr_snake.mappedPlayerId, battle.teams);
						BattlePlayerResultTO playerResultTO = BattleResultHelper.CreatePlayerBattleResult (itr_snake.mappedPlayerId, BattleRewardType.Win);
						result.results.Add (playerResultTO);
						result.winnerIds.Add (itr_snake.mappedPlayerId);
						BattleTeamProgressTO battleTeamProgressTO;
						// The null check covers a team with no progress entry; otherwise
						// winnerInGameCoins takes that team's battleTeamScore.
						context.progress.teamProgress.TryGetValue (firstPlayerTeamId, out battleTeamProgressTO);
						if (battleTeamProgressTO != null) {
							result.winnerInGameCoins = battleTeamProgressTO.battleTeamScore;
						}
						break;
					}
				}
				result.winnerTeamId = firstPlayerTeamId;
			}

			return result;
		}

		public KillNPCSnakes Clone() {
			return new KillNPCSnakes(this);
		}
		public override object CloneMessage() {
			return new KillNPCSnakes(this);
		}
		public override bool Equals(object other)
		{
			return Equals(other as KillNPCSnakes);
		}
		public bool Equals(KillNPCSnakes other)
		{
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (numOfNPCSnakesToKill != other.numOfNPCSnakesToKill) return false;
			if (holdToWinTicks != other.holdToWinTicks) return false;
			
			return true;
		}
		
		public override int GetHashCode() {
			int __h = 1;
			if (numOfNPCSnakesToKill != 0) __h ^= numOfNPCSnakesToKill.GetHashCode();
			if (holdToWinTicks != 0) __h ^= holdToWinTicks.GetHashCode();

			return __h;
		}
		
		
		public override void WriteSubMessageTo(pb::CodedOutputStream output)
		{
			if (numOfNPCSnakesToKill != 0) {
				output.WriteTag(101, pb::WireFormat.WireType.Varint);
				output.WriteInt32(numOfNPCSnakesToKill);
			}
			if (holdToWinTicks != 0) {
				output.WriteTag(102, pb::WireFormat.WireType.Varint);
				output.WriteInt32(holdToWinTicks);
			}
		}
		
		public override int CalculateSubMessageSize() {
			int __size = 0;
			if (numOfNPCSnakesToKill != 0) {
				__size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(numOfNPCSnakesToKill);
			}
			if (holdToWinTicks != 0) {
				__size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(holdToWinTicks);
			}
			return __size;
		}
		public void MergeFrom(KillNPCSnakes other)
		{
			if (other == null) {
				return;
			}
			numOfNPCSnakesToKill = other.numOfNPCSnakesToKill;
			holdToWinTicks = other.holdToWinTicks;
		}
		
		/// <summary>
		/// Unknown field numbers are skipped; 101 and 102 overwrite the two settings.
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
						this.numOfNPCSnakesToKill = input.ReadInt32();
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
