/*
 * Ends a team battle once any team has used up its shared pool of lives, and scores the result.
 * Each player death adds one to its team's battleTeamScore in OnSnakeKilled. ShouldRespawnSnake
 * brings a snake back until its own death count reaches totalPlayerLives. IsBattleEnded and
 * GetBattleResult compare each team's score with totalTeamMembers × totalPlayerLives. The two int
 * fields are the only state, and they are also protobuf fields 1 and 2 that the serialization
 * methods write, size and read.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using snake.model;

namespace snake.gameconfig.wins {
	public class KillPlayerTeam : WinCondition, IMessage<KillPlayerTeam>, IMessage, IEquatable<KillPlayerTeam>, IDeepCloneable<KillPlayerTeam>{
		/// <summary>
		/// Lives each player snake gets. It is used for the per-snake respawn check and, multiplied
		/// by totalTeamMembers, for the team death threshold.
		/// </summary>
		public int totalPlayerLives;
		public int totalTeamMembers;
		
		public KillPlayerTeam() {
		}

		public KillPlayerTeam(KillPlayerTeam other) : this() {
			totalPlayerLives = other.totalPlayerLives;
			totalTeamMembers = other.totalTeamMembers;
		}

		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
			var snakeService = context.repositoryFactory.snakeService;
			// An NPC or mirror snake adds nothing to its team's death count.
			if (snakeService.IsSnakeNPC(snakeTO) || snakeService.IsSnakeMirror(snakeTO)) {
				return;
			}
			
			// battleTeamScore counts the team's deaths, not its kills, so a higher score is worse
			// everywhere in this class.
			BattleTeamProgressTO battleTeamProgressTO = context.progress.GetTeamProgressByPlayer(snakeTO.mappedPlayerId);
			battleTeamProgressTO.battleTeamScore++;
		}

		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			// With totalPlayerLives 3, a snake whose death count is 0, 1 or 2 respawns and one at
			// 3 does not; with 0, no snake respawns.
			if (snakeTO.numberOfTimesDied < totalPlayerLives) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true as soon as any one team in teamIds reaches the death threshold; the other
		/// teams do not need to have finished.
		/// </summary>
		public override bool IsBattleEnded(BattleProcessContext context) {
			// no winner yet if no teams has collected total lives
			foreach (int validTeamId in context.tickConstants.battleInitSettings.teamIds) {
				BattleTeamProgressTO teamProgress = context.progress.GetTeamProgressByTeamId(validTeamId);
				if (teamProgress.battleTeamScore >= GetTotalTeamLives()) {
					// winner has been found
					return true;
				}
			}

			return false;
		}

		public override BattleResultTO GetBattleResult(BattleProcessContext context) {
			// Teams still below the death threshold go into winners as candidates; teams at or
			// over it go into losers.
			var winners = new HashSet<int>();
			var losers = new HashSet<int>();
			foreach (int validTeamId in context.tickConstants.battleInitSettings.teamIds) {
				BattleTeamProgressTO teamProgress = context.progress.GetTeamProgressByTeamId(validTeamId);
				if (teamProgress.battleTeamScore >= GetTotalTeamLives()) {
					losers.Add(validTeamId);
				} else {
					winners.Add(validTeamId);
				}
			}

			var result = new BattleResultTO();
			// Carries over the verified flag from a result already stored in progress; otherwise
			// the new object keeps its default.
			if (context.progress.result != null) {
				result.isVerified = context.progress.result.isVerified;
			}
			result.results = new List<BattlePlayerResultTO>();

			// One candidate wins outright. With two, the team with fewer deaths wins: scores 3 and
			// 5 against a threshold of 6 give the win to the team on 3. Equal scores, or three or
			// more candidates, leave winnerTeamId unset.
			if (winners.Count == 1) {
				// 1v1, 1v1v1 winners 
				result.winnerTeamId = new List<int>(winners)[0];
			} else if (winners.Count == 2) {
				// 2v2 winner
				List<int> paired = new List<int>(winners);
				BattleTeamProgressTO firstTeamProgress = context.progress.GetTeamProgressByTeamId(paired[0]);
				BattleTeamProgressTO secondTeamProgress = context.progress.GetTeamProgressByTeamId(paired[1]);

				if (firstTeamProgress.battleTeamScore < secondTeamProgress.battleTeamScore) {
					result.winnerTeamId = firstTeamProgress.teamId;
				} else if (secondTeamProgress.battleTeamScore < firstTeamProgress.battleTeamScore) {
					result.winnerTeamId = secondTeamProgress.teamId;
				}
			}

			// Only a positive winnerTeamId counts as a winner; otherwise candidate teams draw and
			// teams at the threshold lose.
			if (result.winnerTeamId > 0) {
				// winner has been found
				foreach (BattlePlayerInitTO player in context.tickConstants.battleInitSettings.players) {
					// winner has won
					if (result.winnerTeamId == player.teamId) {
						BattlePlayerResultTO playerWinResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId, BattleRewardType.Win);
						result.results.Add(playerWinResult);
						result.winnerIds.Add(player.mappedPlayerId);
					}

					// everyone else has lost
					else {
						BattlePlayerResultTO looseResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId, BattleRewardType.Lose);
						result.results.Add(looseResult);
					}
				}
			} else {
				// winner has not been found, tie
				foreach (BattlePlayerInitTO player in context.tickConstants.battleInitSettings.players) {
					if (winners.Contains(player.teamId)) {
						BattlePlayerResultTO drawResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId, BattleRewardType.Draw);
						result.results.Add(drawResult);
					} else {
						BattlePlayerResultTO looseResult =
							BattleResultHelper.CreatePlayerBattleResult(player.mappedPlayerId, BattleRewardType.Lose);
						result.results.Add(looseResult);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// For example, 2 members with 3 lives each give 6, so the team is out once its players
		/// have died 6 times in total.
		/// </summary>
		private int GetTotalTeamLives() {
			return totalTeamMembers * totalPlayerLives;
		}

		public KillPlayerTeam Clone() {
			return new KillPlayerTeam(this); 
		}

		public override object CloneMessage () {
			return new KillPlayerTeam (this);
		}

		public override bool Equals (object other) {
			return Equals (other as KillPlayerTeam);
		} 

		/// <summary>
		/// Two instances are equal when both settings match. GetHashCode starts at 1 and XORs in
		/// only nonzero fields, so equal instances hash alike.
		/// </summary>
		public bool Equals (KillPlayerTeam other) {
	    	if (ReferenceEquals (other, null)) {
	      		return false;
	    	}
	    	if (ReferenceEquals (other, this)) {
	      		return true;
	    	}
	    	if (totalPlayerLives != other.totalPlayerLives) return false;
	    	if (totalTeamMembers != other.totalTeamMembers) return false;
	    	return true;
	  	}

		public override int GetHashCode () {
	    	int hash = 1;
	    	if (totalPlayerLives != 0) hash ^= totalPlayerLives.GetHashCode ();
	    	if (totalTeamMembers != 0) hash ^= totalTeamMembers.GetHashCode ();
		    return hash;
	    }

		/// <summary>
		/// Zero fields are skipped because protobuf treats zero as the default. Tag 8 is field 1
		/// and tag 16 is field 2, each with varint wire type.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output) {
			if (totalPlayerLives != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(totalPlayerLives);
			}
			if (totalTeamMembers != 0) {
				output.WriteRawTag(16);
				output.WriteInt32(totalTeamMembers);
			}
		}

		/// <summary>
		/// Must match WriteSubMessageTo: one tag byte plus the varint length of each nonzero field.
		/// </summary>
		public override int CalculateSubMessageSize() {
			int size = 0;
			if (totalPlayerLives != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(totalPlayerLives);
			}
			if (totalTeamMembers != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(totalTeamMembers);
			}
			return size;
		}

		/// <summary>
		/// Copies both fields as they are, zeros included.
		/// </summary>
		public void MergeFrom(KillPlayerTeam other) {
			if (other == null) {
				return;
			}
			totalPlayerLives = other.totalPlayerLives;
			totalTeamMembers = other.totalTeamMembers;
		}

		/// <summary>
		/// Reads until tag 0 marks the end of input; field numbers other than 1 and 2 are skipped.
		/// </summary>
		public override void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						totalPlayerLives = input.ReadInt32();
						break;
					}
					case 2: {
						totalTeamMembers = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
