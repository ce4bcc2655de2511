/*
 * Ends a battle when enough player snakes are dead or enough bosses have been killed, and gives
 * every player snake Win or Lose depending on the boss count. OnSnakeKilled queues a
 * FollowTargetEvent for the dead snake's player on context.actionEvents, and ShouldRespawnSnake
 * refuses every respawn. The class holds no settings, so equality always matches another instance,
 * the hash is constant, nothing is written and ReadFrom skips every field it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.model;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.wins
{
	public class KillBosses : WinCondition, IMessage<KillBosses>, IEquatable<KillBosses>, IDeepCloneable<KillBosses>
	{
		public KillBosses()
		{
		}
		
		public KillBosses (KillBosses other) : 
			this()
		{
		}
		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
			context.actionEvents.Enqueue(new FollowTargetEvent(snakeTO.mappedPlayerId));
		}

		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			return false;
		}

		/// <summary>
		/// Ends when dead player snakes, counted with 1 as the helper's second argument, reach the
		/// player count in battleInitSettings, or when numOfKilledBosses reaches the number of
		/// bossSnake entries; with no boss entries the second test holds at once.
		/// </summary>
		public override bool IsBattleEnded(BattleProcessContext context) {
			int numDead = GetNumberOfDeadPlayerSnakes (context, 1);
			if (numDead >= context.tickConstants.battleInitSettings.players.Count) {
				return true;
			}
			if (context.progress.numOfKilledBosses >= context.tickConstants.mapLevelTemplate.bossSnake.Count) {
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
			// The same boss test as IsBattleEnded picks the outcome; the Lose branch sets no
			// winnerTeamId.
			if (battle.numOfKilledBosses >= battle_settings.mapLevelTemplate.bossSnake.Count) {
				int firstPlayerTeamId = -1;
				for (int i = 0; i < battle.snakes.Count; i++) {
					SnakeTO itr_snake = (SnakeTO)battle.snakes [i];
					if (!snakeService.IsSnakeNPC (itr_snake) && !snakeService.IsSnakeMirror (itr_snake)) {
						// Overwritten for each player snake, so winnerTeamId ends as the team of
						// the last player snake in battle.snakes, or -1 when there is none.
						firstPlayerTeamId = battleModelHelper.GetTeamId (itr_snake.mappedPlayerId, battle.teams);
						BattlePlayerResultTO playerResultTO = BattleResultHelper.CreatePlayerBattleResult (itr_snake.mappedPlayerId, BattleRewardType.Win);
						result.results.Add (playerResultTO);
					}
				}
				result.winnerTeamId = firstPlayerTeamId;
			} else {
				for (int i = 0; i < battle.snakes.Count; i++) {
					SnakeTO itr_snake = (SnakeTO)battle.snakes [i];
					if (!snakeService.IsSnakeNPC (itr_snake) && !snakeService.IsSnakeMirror (itr_snake)) {
						BattlePlayerResultTO playerResultTO = BattleResultHelper.CreatePlayerBattleResult (itr_snake.mappedPlayerId, BattleRewardType.Lose);
						result.results.Add (playerResultTO);
					}
				}
			}

			return result;
		}
		
		public KillBosses Clone() {
			return new KillBosses(this);
		}
		public override object CloneMessage() {
			return new KillBosses(this);
		}
		public override bool Equals(object other)
		{
			return Equals(other as KillBosses);
		}
		public bool Equals(KillBosses other)
		{
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			
			return true;
		}
		
		public override int GetHashCode() {
			int __h = 1;

			return __h;
		}
		
		
		public override void WriteSubMessageTo(pb::CodedOutputStream output)
		{
		}
		
		public override int CalculateSubMessageSize() {
			int __size = 0;
			return __size;
		}
		public void MergeFrom(KillBosses other)
		{
			if (other == null) {
				return;
			}
		}
		
		/// <summary>
		/// Consumes the whole input, skipping every field since none is known.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}
	
}
