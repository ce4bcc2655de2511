/*
 * Last-survivor rule: snakes never respawn, and the battle ends when all but one of the map's
 * players have died at least once. The result is built from each player's numberOfTimesDied in
 * progress.playerProgress, so OnSnakeKilled keeps no score. It has no fields, so equality, hashing
 * and serialization are all empty.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using snake.model;

namespace snake.gameconfig.wins {
	public class SurviveWin : WinCondition, IMessage<SurviveWin>, IMessage, IEquatable<SurviveWin>, IDeepCloneable<SurviveWin>{
		public SurviveWin() {
		}

		public SurviveWin(SurviveWin other) : this() {
		}
		
		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
			// player does not score for survival
		}

		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			// survivors are the heroes that do not die
			return false;
		}

		public override bool IsBattleEnded(BattleProcessContext context) {
			// Passing 1 as the lives count makes any player who has died once count as dead, so on
			// a 4-player map the battle ends when 3 players are dead.
			int deadPlayerCount = GetNumberOfDeadPlayerSnakes(context, 1);
			return deadPlayerCount >= context.tickConstants.mapTemplate.playerCount - 1;
		}

		public override BattleResultTO GetBattleResult(BattleProcessContext context) {
			BattleOngoingTO battleProcess = context.progress;
			var survivedHaveNotDiedPlayers = new List<int>();
			var losers = new List<int>();

			var result = new BattleResultTO();
			if (context.progress.result != null) {
				result.isVerified = context.progress.result.isVerified;
			}

			// Players with zero deaths are survivors; anyone who died even once is a loser.
			for (int i = 0; i < context.tickConstants.battleInitSettings.players.Count; i++) {
				BattlePlayerInitTO player = context.tickConstants.battleInitSettings.players[i];
				// Uses the indexer without ContainsKey, so every listed player must have a
				// progress entry.
				BattlePlayerOngoingTO playerProgress = context.progress.playerProgress[player.mappedPlayerId];
				if (playerProgress.numberOfTimesDied == 0) {
					// this player survived without dying
					survivedHaveNotDiedPlayers.Add(playerProgress.mappedPlayerId);
				} else {
					// this player lost
					losers.Add(playerProgress.mappedPlayerId);
				}
			}

			// Exactly one survivor wins, and its team comes from progress.teams keyed by player
			// id. With zero or several survivors, the survivors draw and the others lose, so if
			// everyone died every player loses.
			if (survivedHaveNotDiedPlayers.Count == 1) {
				// single survivor who has not died, the winner
				BattlePlayerResultTO win =
					BattleResultHelper.CreatePlayerBattleResult(survivedHaveNotDiedPlayers[0],
						BattleRewardType.Win);
				result.results.Add(win);
				result.winnerIds.Add(survivedHaveNotDiedPlayers[0]);
				result.winnerTeamId = battleProcess.teams[survivedHaveNotDiedPlayers[0]].teamId;
			} else {
				// no single survivor, the survivors draw
				for (int i = 0; i < survivedHaveNotDiedPlayers.Count; i++) {
					BattlePlayerResultTO draw =
						BattleResultHelper.CreatePlayerBattleResult(survivedHaveNotDiedPlayers[i],
							BattleRewardType.Draw);
					result.results.Add(draw);
				}

				// multiple loses, no reward
				for (int i = 0; i < losers.Count; i++) {
					BattlePlayerResultTO lose =
						BattleResultHelper.CreatePlayerBattleResult(losers[i],
							BattleRewardType.Lose);
					result.results.Add(lose);
				}
			}

			return result;
		}

		public SurviveWin Clone() {
			return new SurviveWin(this); 
		}

		public override object CloneMessage () {
			return new SurviveWin (this);
		}

		public override bool Equals (object other) {
			return Equals (other as SurviveWin);
		} 

		public bool Equals (SurviveWin other) {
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

		public void MergeFrom(SurviveWin other) {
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
