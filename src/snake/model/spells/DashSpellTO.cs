/*
 * Runs a dash: on its first tick it records the caster snake's facing, adds a speed boost lasting
 * the remaining ticks, and queues a spell view on the snake leader. On later ticks, if the snake
 * has stopped or turned away from that facing, it adds an equal negative boost for the ticks still
 * left and zeroes remainingTicks. EndSpell queues removal of the view. The remaining methods copy,
 * compare, hash, merge and serialize the state as a protobuf message, with dashStartFacing on
 * field 100.
 */
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.spells;

namespace snake.model.spells
{
	public class DashSpellTO : SpellTO, IMessage<DashSpellTO>, IMessage, System.IEquatable<DashSpellTO>, IDeepCloneable<DashSpellTO>
	{
		/// <summary>
		/// Facing when the boost started. Later ticks compare the snake's facing against it. The
		/// default value 0 is not serialized.
		/// </summary>
		public Direction dashStartFacing;

		public DashSpellTO()
		{
		}

		public DashSpellTO(DashSpellTO other) : this()
		{
			this.remainingTicks = other.remainingTicks;
			this.templateId = other.templateId;
			this.mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			this.spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			this.spellCasterHeroId = other.spellCasterHeroId;
			this.spellCasterSnakeId = other.spellCasterSnakeId;
			this.spellTriggeredAtTick = other.spellTriggeredAtTick;
			this.spellLevel = other.spellLevel;
			this.dashStartFacing = other.dashStartFacing;
		}

		protected override void UpdateSpell(BattleProcessContext context)
		{
			DashSpellTemplate spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as DashSpellTemplate;
			if (spellTemplate == null)
			{
				return;
			}

			SnakeTO spellCasterSnake = context.LookupSnakeById(spellCasterSnakeId);

			if (spellCasterSnake == null || spellCasterSnake.heroes.Count == 0)
			{
				return;
			}

			// The first tick is recognized only by remainingTicks still equalling the duration
			// from GetDuration(null). If it starts at any other value, no boost is applied and
			// only the cancel branch can run.
			if (this.remainingTicks == spellTemplate.GetDuration(null))
			{
				this.dashStartFacing = spellCasterSnake.facing;
				BoostSnake(context, spellCasterSnake, spellTemplate);
			}
			else if (spellCasterSnake.isStopped || spellCasterSnake.facing != dashStartFacing)
			{
				CancelBoost(context, spellCasterSnake, spellTemplate);
			}
		}

		/// <summary>
		/// Offsets the boost for the ticks still left. Example: at tick 110 with 20 remaining, a
		/// boost of -boostedSpeed runs until 130, ending at the same tick as a boost that was added
		/// at tick 100 with 30 remaining.
		/// </summary>
		private void CancelBoost(BattleProcessContext context, SnakeTO spellCasterSnake, DashSpellTemplate spellTemplate)
		{
			context.repositoryFactory.snakeService.AddSpeedBoostEffect(spellCasterSnake, -spellTemplate.boostedSpeed, context.progress.tickNum + this.remainingTicks);
			// Zeroing remainingTicks leaves the spell with no duration left after a cancel.
			this.remainingTicks = 0;
		}

		private void BoostSnake(BattleProcessContext context, SnakeTO spellCasterSnake, DashSpellTemplate spellTemplate)
		{
			// The boost expires at tickNum plus the current remainingTicks.
			context.repositoryFactory.snakeService.AddSpeedBoostEffect(spellCasterSnake, spellTemplate.boostedSpeed, context.progress.tickNum + this.remainingTicks);

			HeroTO snakeLeader = spellCasterSnake.GetSnakeLeader();
			// The boost applies even when the snake has no leader, in which case only the view
			// event is skipped.
			if (snakeLeader != null)
			{
				context.actionEvents.Enqueue(new AddSpellViewToHero(spellTemplate.spellVFX, spellTemplate.id, snakeLeader.heroId, snakeLeader.mappedPlayerId, 3, 3, spellCasterSnake.facing));
			}
		}

		protected override void EndSpell(BattleProcessContext context)
		{
			// The removal is keyed by the caster hero id and the template id.
			context.actionEvents.Enqueue(new RemoveSpellViewFromHero(this.spellCasterHeroId, this.templateId));
		}

		/// <summary>
		/// Reports that the dash should stay when its owner is killed. UpdateSpell still returns
		/// early if the caster snake is gone or has no heroes.
		/// </summary>
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			return false;
		}

		public DashSpellTO Clone()
		{
			return new DashSpellTO(this);
		}

		public override object CloneMessage()
		{
			return new DashSpellTO(this);
		}

		public override bool Equals(object other)
		{
			// Any object that isn't a DashSpellTO becomes null, and the typed overload then
			// returns false.
			return Equals(other as DashSpellTO);
		}

		public bool Equals(DashSpellTO other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (remainingTicks != other.remainingTicks) return false;
			if (!protobuf.Comparator.Equals<string>(templateId, other.templateId)) return false;
			if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) return false;
			if (!protobuf.Comparator.Equals<string>(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) return false;
			if (spellCasterHeroId != other.spellCasterHeroId) return false;
			if (spellCasterSnakeId != other.spellCasterSnakeId) return false;
			if (spellTriggeredAtTick != other.spellTriggeredAtTick) return false;
			if (spellLevel != other.spellLevel) return false;
			if (dashStartFacing != other.dashStartFacing) return false;
			return true;
		}

		/// <summary>
		/// XOR of non-default fields, starting at 1. It covers the same fields as Equals, so equal
		/// objects hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 1;
			if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
			if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
			if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
			if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
			if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
			if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
			if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
			if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
			if (dashStartFacing != 0) hash ^= dashStartFacing.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Only the dash field is written here, and it is omitted when its value is 0.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (dashStartFacing != 0)
			{
				output.WriteTag(100, WireFormat.WireType.Varint);
				output.WriteEnum((int)dashStartFacing);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (dashStartFacing != 0)
			{
				size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeEnumSize((int)dashStartFacing);
			}
			return size;
		}

		/// <summary>
		/// Every field is overwritten from other, including zero values. A null other changes
		/// nothing.
		/// </summary>
		public void MergeFrom(DashSpellTO other)
		{
			if (other == null)
			{
				return;
			}
			this.remainingTicks = other.remainingTicks;
			this.templateId = other.templateId;
			this.mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			this.spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			this.spellCasterHeroId = other.spellCasterHeroId;
			this.spellCasterSnakeId = other.spellCasterSnakeId;
			this.spellTriggeredAtTick = other.spellTriggeredAtTick;
			this.spellLevel = other.spellLevel;
			this.dashStartFacing = other.dashStartFacing;
		}

		/// <summary>
		/// Reads until tag 0. Field 4 and unknown numbers are skipped. Field 100 is cast from its
		/// raw enum value without range checking.
		/// </summary>
		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
					case 1:
						remainingTicks = input.ReadInt32();
						break;
					case 2:
						templateId = input.ReadString();
						break;
					case 3:
						mappedOwnerPlayerId = input.ReadInt32();
						break;
					case 5:
						spellCasterHeroTemplateId = input.ReadString();
						break;
					case 6:
						spellCasterHeroId = input.ReadInt32();
						break;
					case 7:
						spellCasterSnakeId = input.ReadInt32();
						break;
					case 8:
						spellTriggeredAtTick = input.ReadInt32();
						break;
					case 9:
						spellLevel = input.ReadInt32();
						break;
					case 100:
						dashStartFacing = (Direction)input.ReadEnum();
						break;
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}
}
