/*
 * Drops bomb items for a caster, one per configured interval of ticks, at an aim point that moves
 * with the caster's hero, until the level's bomb count is used up. UpdateSpell checks the
 * template, the level stats, the caster snake, the interval and the count, then stamps
 * lastBombTick and calls DeployBomb. DeployBomb shifts aimPosition by the hero's movement since
 * the last bomb and activates a bomb item carrying the level's damage. The rest copies, compares,
 * hashes, merges and serializes the state as a protobuf message: ReadFrom reads base fields 1–9
 * (not 4) plus this spell's fields 101–104, while WriteSubMessageTo and CalculateSubMessageSize
 * handle only 101–104.
 */
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.gameconfig.spells;

namespace snake.model.spells
{
	public class BombermanSpellTO : SpellTO, IMessage<BombermanSpellTO>, IMessage, System.IEquatable<BombermanSpellTO>, IDeepCloneable<BombermanSpellTO>
	{
		/// <summary>
		/// Tick of the last drop. It starts at 0, so with an interval of 10 the first bomb can drop
		/// once tickNum reaches 10.
		/// </summary>
		public int lastBombTick;
		/// <summary>
		/// Counts only bombs that were actually activated, and is compared against
		/// stats.bombsAmount.
		/// </summary>
		public int bombsDropped;
		/// <summary>
		/// Where the next bomb lands. It is null until the first drop, then set to the hero's
		/// position and shifted by the hero's movement between drops.
		/// </summary>
		public LongPosition aimPosition;
		/// <summary>
		/// Hero position at the previous drop, used as the base for the next shift of aimPosition.
		/// </summary>
		public LongPosition lastCasterPosition;

		public BombermanSpellTO()
		{
		}

		public BombermanSpellTO(BombermanSpellTO other) : this()
		{
			this.remainingTicks = other.remainingTicks;
			this.templateId = other.templateId;
			this.mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			this.spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			this.spellCasterHeroId = other.spellCasterHeroId;
			this.spellCasterSnakeId = other.spellCasterSnakeId;
			this.spellTriggeredAtTick = other.spellTriggeredAtTick;
			this.spellLevel = other.spellLevel;
			this.lastBombTick = other.lastBombTick;
			this.bombsDropped = other.bombsDropped;
			// Positions go through protobuf.Cloner.Clone instead of plain assignment, and a null
			// source stays null.
			this.aimPosition = other.aimPosition != null ? protobuf.Cloner.Clone<LongPosition>(other.aimPosition) : null;
			this.lastCasterPosition = other.lastCasterPosition != null ? protobuf.Cloner.Clone<LongPosition>(other.lastCasterPosition) : null;
		}

		/// <summary>
		/// Each guard returns without changing state, so a missing template, stats or caster snake
		/// only skips this tick.
		/// </summary>
		protected override void UpdateSpell(BattleProcessContext context)
		{
			BombermanSpellTemplate spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as BombermanSpellTemplate;
			if (spellTemplate == null)
			{
				return;
			}

            BombermanSpellStats stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as BombermanSpellStats;
            if (stats == null)
            {
                return;
            }

            SnakeTO spellCasterSnake = context.LookupSnakeById(this.spellCasterSnakeId);
			if (spellCasterSnake == null || spellCasterSnake.heroes.Count == 0)
			{
				return;
			}

			// Example: with an interval of 5 and lastBombTick 20, tick 24 returns because 25 > 24,
			// and tick 25 proceeds. With bombsAmount 3, nothing more drops after the third bomb.
			if (this.lastBombTick + spellTemplate.attackIntervalTicks > context.progress.tickNum || this.bombsDropped >= stats.bombsAmount)
			{
				return;
			}

			// Stamped before DeployBomb, so the interval restarts even if DeployBomb returns early
			// without raising bombsDropped.
			this.lastBombTick = context.progress.tickNum;
			DeployBomb(context, stats);
		}

		private void DeployBomb(BattleProcessContext context, BombermanSpellStats stats)
		{
			// The template is looked up again because DeployBomb receives only the stats.
			BombermanSpellTemplate spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as BombermanSpellTemplate;
			if (spellTemplate == null)
			{
				return;
			}

			HeroTO heroOwner = context.LookupHeroById(this.spellCasterHeroId);
			if (heroOwner == null)
			{
				return;
			}

			// Taken via Clone because this value becomes aimPosition and lastCasterPosition,
			// rather than holding heroOwner.position itself.
			LongPosition currentPosition = heroOwner.position.Clone();
			// Example: aim (10,4), last (6,4), hero now at (7,6) gives aim (11,6). If aim is set
			// but last is null, aim stays where it is.
			if (aimPosition == null)
			{
				aimPosition = currentPosition;
			}
			else if (lastCasterPosition != null)
			{
				aimPosition += (currentPosition - lastCasterPosition);
			}
			lastCasterPosition = currentPosition;

			// If the item template is missing, no bomb is placed and bombsDropped stays the same,
			// but lastBombTick has already moved on.
			BombermanBombItemTemplate itemTemplate = context.repositoryFactory.battleConfigHandler.config.GetItemTemplate(spellTemplate.bombItemTemplateId) as BombermanBombItemTemplate;
			if (itemTemplate != null)
			{
				items.BombermanBombItemTO itemInProgressTO = itemTemplate.CreateItemInProgressTO(context) as items.BombermanBombItemTO;
				// The bomb is given the aim point, the hero's player and the level damage before
				// Activate is called.
				itemInProgressTO.position = aimPosition;
				itemInProgressTO.ownerPlayerId = heroOwner.mappedPlayerId;
				itemInProgressTO.damage = stats.damage;
				itemInProgressTO.Activate(context);
				this.bombsDropped++;
			}
		}

		/// <summary>
		/// Bombs already placed are left as they are when the spell ends.
		/// </summary>
		protected override void EndSpell(BattleProcessContext context)
		{
		}

		/// <summary>
		/// Reports that the spell should stay when its owner is killed. UpdateSpell still returns
		/// early whenever the caster snake can't be found or has no heroes.
		/// </summary>
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			return false;
		}

		public BombermanSpellTO Clone()
		{
			return new BombermanSpellTO(this);
		}

		public override object CloneMessage()
		{
			return new BombermanSpellTO(this);
		}

		/// <summary>
		/// Any object that isn't a BombermanSpellTO becomes null here, and the typed overload then
		/// returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			return Equals(other as BombermanSpellTO);
		}

		public bool Equals(BombermanSpellTO other)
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
			if (lastBombTick != other.lastBombTick) return false;
			if (bombsDropped != other.bombsDropped) return false;
			if (!protobuf.Comparator.Equals<LongPosition>(aimPosition, other.aimPosition)) return false;
			if (!protobuf.Comparator.Equals<LongPosition>(lastCasterPosition, other.lastCasterPosition)) return false;
			return true;
		}

		/// <summary>
		/// XOR of every non-default field, starting at 1. Zero, null and empty values add nothing.
		/// Equals compares the same fields, so equal objects hash alike.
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
			if (lastBombTick != 0) hash ^= lastBombTick.GetHashCode();
			if (bombsDropped != 0) hash ^= bombsDropped.GetHashCode();
			if (aimPosition != null) hash ^= aimPosition.GetHashCode();
			if (lastCasterPosition != null) hash ^= lastCasterPosition.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Writes only this spell's fields, and skips zero or null values. A reader then leaves
		/// those fields at their defaults. This must stay in step with CalculateSubMessageSize.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (lastBombTick != 0)
			{
				output.WriteTag(101, WireFormat.WireType.Varint);
				output.WriteInt32(lastBombTick);
			}
			if (bombsDropped != 0)
			{
				output.WriteTag(102, WireFormat.WireType.Varint);
				output.WriteInt32(bombsDropped);
			}
			if (aimPosition != null)
			{
				output.WriteTag(103, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(aimPosition);
			}
			if (lastCasterPosition != null)
			{
				output.WriteTag(104, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(lastCasterPosition);
			}
		}

		/// <summary>
		/// Mirrors WriteSubMessageTo field for field. ComputeMessageSize includes the length prefix
		/// of each position.
		/// </summary>
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (lastBombTick != 0)
			{
				size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeInt32Size(lastBombTick);
			}
			if (bombsDropped != 0)
			{
				size += CodedOutputStream.ComputeTagSize(102) + CodedOutputStream.ComputeInt32Size(bombsDropped);
			}
			if (aimPosition != null)
			{
				size += CodedOutputStream.ComputeTagSize(103) + CodedOutputStream.ComputeMessageSize(aimPosition);
			}
			if (lastCasterPosition != null)
			{
				size += CodedOutputStream.ComputeTagSize(104) + CodedOutputStream.ComputeMessageSize(lastCasterPosition);
			}
			return size;
		}

		/// <summary>
		/// Scalars and strings are overwritten even when other holds zero. Positions are merged
		/// into the existing instances, and a null position in other leaves this one unchanged.
		/// </summary>
		public void MergeFrom(BombermanSpellTO other)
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
			this.lastBombTick = other.lastBombTick;
			this.bombsDropped = other.bombsDropped;
			if (other.aimPosition != null)
			{
				if (aimPosition == null)
				{
					aimPosition = new LongPosition();
				}
				aimPosition.MergeFrom(other.aimPosition);
			}
			if (other.lastCasterPosition != null)
			{
				if (lastCasterPosition == null)
				{
					lastCasterPosition = new LongPosition();
				}
				lastCasterPosition.MergeFrom(other.lastCasterPosition);
			}
		}

		/// <summary>
		/// Reads until tag 0. Field number 4 and any unknown numbers are skipped. Position fields
		/// merge into any instance already present.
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
					case 101:
						lastBombTick = input.ReadInt32();
						break;
					case 102:
						bombsDropped = input.ReadInt32();
						break;
					case 103:
						if (aimPosition == null)
						{
							aimPosition = new LongPosition();
						}
						input.ReadMessage(aimPosition);
						break;
					case 104:
						if (lastCasterPosition == null)
						{
							lastCasterPosition = new LongPosition();
						}
						input.ReadMessage(lastCasterPosition);
						break;
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}
}
