/*
 * Decides, for a behaviour rule, whether the evaluating snake's team currently holds the most
 * collected loot among player teams, and carries the rule's template through copying, equality,
 * hashing, merging and protobuf encoding as field 100. ConditionIsMet rebuilds the team totals
 * from the battle progress on every call, so nothing is kept between evaluations. The template is
 * the only field copied, compared or serialized.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.gameconfig.behaviours;

namespace snake.model
{
	public class OwnTeamHasWinningAmountOfEssenceConditionTO : BehaviourConditionTO, IMessage<OwnTeamHasWinningAmountOfEssenceConditionTO>, IEquatable<OwnTeamHasWinningAmountOfEssenceConditionTO>, IDeepCloneable<OwnTeamHasWinningAmountOfEssenceConditionTO>
	{
		public OwnTeamHasWinningAmountOfEssenceConditionTemplate template;

		public OwnTeamHasWinningAmountOfEssenceConditionTO()
		{
			
		}

		public OwnTeamHasWinningAmountOfEssenceConditionTO(OwnTeamHasWinningAmountOfEssenceConditionTO other): this()
		{
			if (other.template != null)
				template = Cloner.Clone(other.template);
			else
				template = null;
		}

		public override bool ConditionIsMet(BehaviourContext context)
		{
			BattleOngoingTO progress = context.battleProcessContext.progress;
			// While battleEndByPlayerTick is 0, no team is ever reported as winning.
			if (progress.battleEndByPlayerTick == 0)
				return false;
			Dictionary<int, LootTeam> teams = new Dictionary<int, LootTeam>();
			int winningEssence = 0;
			// Stays -1 when no counted snake adds positive loot. In that case the result is true
			// only for a team whose id is -1.
			int winningTeamId = -1;
			// Sums loot per team over the snakes that are neither NPC nor mirror, and tracks a
			// running leader. A team takes the lead only when its total strictly exceeds the best
			// so far, so on a tie the team that reached that amount first keeps the lead. Example:
			// team 1 snake with 5, then team 2 snake with 7, then team 1 snake with 3 gives
			// leaders 1, then 2, then 1 at 8.
			foreach (SnakeTO snake in progress.snakes)
			{
				SnakeService snakeService = context.battleProcessContext.repositoryFactory.snakeService;
				if (snakeService.IsSnakeNPC(snake) || snakeService.IsSnakeMirror(snake))
					continue;
				int teamId = progress.playerProgress[snake.mappedPlayerId].teamId;
				LootTeam team;
				if (teams.ContainsKey(teamId))
					team = teams[teamId];
				else
				{
					team = new LootTeam();
					teams[teamId] = team;
					team.teamId = teamId;
				}
				team.players.Add(snake.mappedPlayerId);
				team.totalLoot += snake.lootCollected;
				if (winningEssence < team.totalLoot)
				{
					winningEssence = team.totalLoot;
					winningTeamId = team.teamId;
				}
			}
			// The evaluating snake's team is looked up through playerProgress even when that snake
			// was skipped in the loop.
			int myTeamId = progress.playerProgress[context.snake.mappedPlayerId].teamId;
			return winningTeamId == myTeamId;
		}

		public OwnTeamHasWinningAmountOfEssenceConditionTO Clone()
		{
			return new OwnTeamHasWinningAmountOfEssenceConditionTO(this);
		}

		public override object CloneMessage()
		{
			return new OwnTeamHasWinningAmountOfEssenceConditionTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as OwnTeamHasWinningAmountOfEssenceConditionTO);
		}

		public bool Equals(OwnTeamHasWinningAmountOfEssenceConditionTO other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(template, other.template)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			// Starts at 1 and XORs in the template hash, so an instance without a template hashes
			// to 1.
			int hash = 1;
			if (template != null)
				hash ^= template.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (template != null)
			{
				// Field 100 with wire type 2 encodes as tag 802 (100 << 3 | 2), which needs two
				// varint bytes. CalculateSubMessageSize adds exactly those 2 bytes.
				output.WriteTag(100, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(template);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (template != null)
			{
				size += 2 + CodedOutputStream.ComputeMessageSize(template);
			}
			return size;
		}

		/// <summary>
		/// Only a non-null template from other is merged in. A null other, or other without a
		/// template, leaves this instance unchanged.
		/// </summary>
		public void MergeFrom(OwnTeamHasWinningAmountOfEssenceConditionTO other)
		{
			if (other == null)
			{
				return;
			}
			if (other.template != null)
			{
				if (template == null)
				{
					template = new OwnTeamHasWinningAmountOfEssenceConditionTemplate();
				}
				template.MergeFrom(other.template);
			}
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop. Fields other than 100
			// are skipped, and a repeated field 100 is read into the existing template rather than
			// a new one.
			while ((tag = input.ReadTag()) != 0)
			{
				int fieldNumber = WireFormat.GetTagFieldNumber(tag);
				switch (fieldNumber)
				{
					default:
						input.SkipLastField();
						break;
					case 100:
						if (template == null)
						{
							template = new OwnTeamHasWinningAmountOfEssenceConditionTemplate();
						}
						input.ReadMessage(template);
						break;
				}
			}
		}
	}
}
