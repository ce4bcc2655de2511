/*
 * Win condition in which the battle ends once at most one base tower is left in progress.bases,
 * and the teams owning the remaining bases decide the result. Snakes always respawn and deaths are
 * not counted. It has no fields, so every instance compares equal, hashes to 1, serializes to
 * nothing and skips every field it reads.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using snake.model;

namespace snake.gameconfig.wins {
	public class KillTower : WinCondition, IMessage<KillTower>, IMessage, IEquatable<KillTower>, IDeepCloneable<KillTower>{
		public KillTower() {
		}

		public KillTower(KillTower other) : this() {
		}

		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
		}

		/// <summary>
		/// Every death is followed by a respawn, since only base towers decide this battle.
		/// </summary>
		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			return true;
		}

		/// <summary>
		/// A count of 1 means one base remains and 0 means none; both end the battle.
		/// </summary>
		public override bool IsBattleEnded(BattleProcessContext context) {
			if (context.progress.bases.Count <= 1) {
				// a player has destroyed a base tower
				return true;
			}

			return false;
		}

		public override BattleResultTO GetBattleResult(BattleProcessContext context) {
			var survivedTeamIds = new HashSet<int>();

			// Each remaining base is mapped to its owner's team through progress.teams, keyed by
			// the base's mappedPlayerId; a team with several remaining bases appears once.
			foreach (HeroTO aliveBase in context.progress.bases) {
				survivedTeamIds.Add(context.progress.teams[aliveBase.mappedPlayerId].teamId);
			}

			var result = new BattleResultTO();
			if (context.progress.result != null) {
				result.isVerified = context.progress.result.isVerified;
			}

			// Each player gets exactly one entry. With several surviving teams their players draw
			// and the rest lose; with one, its players win and set winnerTeamId; with none, every
			// player loses.
			foreach (BattlePlayerInitTO player in context.tickConstants.battleInitSettings.players) {
				int playerTeamId = context.progress.teams[player.mappedPlayerId].teamId;
				if (survivedTeamIds.Count > 1) {
					// no winner team has been found
					if (survivedTeamIds.Contains(playerTeamId)) {
						BattlePlayerResultTO playerWinResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId,
								BattleRewardType.Draw);
						result.results.Add(playerWinResult);
					} else {
						BattlePlayerResultTO playerLooseResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId,
								BattleRewardType.Lose);
						result.results.Add(playerLooseResult);
					}
				} else if (survivedTeamIds.Count == 1) {
					// a winner team has been found
					if (survivedTeamIds.Contains(playerTeamId)) {
						BattlePlayerResultTO playerWinResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId,
								BattleRewardType.Win);
						result.results.Add(playerWinResult);
						result.winnerIds.Add(player.mappedPlayerId);
						// Set once per winning player, each time to the same team id.
						result.winnerTeamId = playerTeamId;
					} else {
						BattlePlayerResultTO playerLooseResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId,
								BattleRewardType.Lose);
						result.results.Add(playerLooseResult);
					}
				}
				// otherwise no base has survived
				else {
					BattlePlayerResultTO playerLooseResult =
						BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId,
							BattleRewardType.Lose);
					result.results.Add(playerLooseResult);
				}
			}

			return result;
		}

		public KillTower Clone() {
			return new KillTower(this); 
		}

		public override object CloneMessage () {
			return new KillTower (this);
		}

		public override bool Equals (object other) {
			return Equals (other as KillTower);
		} 

		public bool Equals (KillTower other) {
	    	if (ReferenceEquals (other, null)) {
	      		return false;
	    	}
	    	if (ReferenceEquals (other, this)) {
	      		return true;
	    	}
	    	return true;
	  	}

		public override int GetHashCode () {
	    	int hash = 1;
		    return hash;
	    }

		public override void WriteSubMessageTo(CodedOutputStream output) {
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			return size;
		}

		public void MergeFrom(KillTower other) {
			if (other == null) {
				return;
			}
		}

		public override void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}
}
