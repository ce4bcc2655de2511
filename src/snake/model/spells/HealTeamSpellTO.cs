/*
 * Implements a heal-over-time spell. Every dotIntervalTicks of the spell's lifetime it heals each
 * hero of the caster's snake by the healHealthPoint amount from the stats for spellLevel, and
 * emits one heal event per hero. The schedule is kept in nextHealingTick, counted in ticks since
 * the spell started rather than in battle ticks, and is serialized with the spell. The other
 * members copy, compare, hash and (de)serialize the fields in protobuf wire format.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig;
using snake.gameconfig.spells;

namespace snake.model.spells
{
	public class HealTeamSpellTO : SpellTO, IMessage<HealTeamSpellTO>, IMessage, IEquatable<HealTeamSpellTO>, IDeepCloneable<HealTeamSpellTO>
	{
	    /// <summary>
	    /// Spell-lifetime tick of the next heal. It starts at 0, so the first update heals.
	    /// Protobuf field 101.
	    /// </summary>
	    public int nextHealingTick;

		public HealTeamSpellTO()
		{
		}

		public HealTeamSpellTO(HealTeamSpellTO other) : this()
		{
			remainingTicks = other.remainingTicks;
			templateId = other.templateId;
			mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			spellCasterHeroId = other.spellCasterHeroId;
			spellCasterSnakeId = other.spellCasterSnakeId;
			spellTriggeredAtTick = other.spellTriggeredAtTick;
			spellLevel = other.spellLevel;
			nextHealingTick = other.nextHealingTick;
		}

		/// <summary>
		/// Life ticks are derived from the configured duration and remainingTicks, so the heal
		/// schedule follows remainingTicks rather than the battle clock.
		/// </summary>
		protected override void UpdateSpell(BattleProcessContext context)
		{
		    var template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as HealTeamSpellTemplate;
            if (template == null)
            {
                return;
            }

            var stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as HealTeamSpellStats;
            if (stats == null)
            {
                return;
            }

            // With duration 100, remainingTicks 100 gives life 0. With dotIntervalTicks 20, heals
            // then happen at life 0, 20, 40, 60, 80, and at 100 if the spell is still updated
            // then.
            var currentLifeTicks = template.GetDuration(stats) - remainingTicks;
            // Allows to heal at spell initialization
            if (nextHealingTick > currentLifeTicks)
            {
                return;
            }
            // The next heal is scheduled before the caster snake is looked up, so a tick on which
            // the snake is missing uses up that heal.
            this.nextHealingTick = currentLifeTicks + template.dotIntervalTicks;

            var spellCasterSnake = context.LookupSnakeById(this.spellCasterSnakeId);
            if (spellCasterSnake == null)
            {
                return;
            }

            // Nothing is healed once the caster snake is gone. Heroes of other snakes on the
            // same team are not healed.
            foreach (var hero in spellCasterSnake.heroes)
            {
                // The event reports the value HealHero returns rather than healHealthPoint itself.
                var healthPointHealed = context.repositoryFactory.heroService.HealHero(
                    hero,
                    stats.healHealthPoint
                );

                // The caster hero is named as the healer in every event, whichever hero is healed.
                context.actionEvents.Enqueue(new HeroHealEvent(this.spellCasterHeroId, hero.heroId, healthPointHealed));
            }
            
		}

		/// <summary>
		/// Heals are applied on each due tick, so nothing is undone when the spell ends.
		/// </summary>
		protected override void EndSpell(BattleProcessContext context)
		{
		}

		/// <summary>
		/// Returning false keeps the spell running after its owner is killed.
		/// </summary>
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			return false;
		}

		public HealTeamSpellTO Clone()
		{
			return new HealTeamSpellTO(this);
		}

        public override object CloneMessage()
        {
            return new HealTeamSpellTO(this);
        }

		public override bool Equals(object other)
		{
			return Equals(other as HealTeamSpellTO);
		}

		/// <summary>
		/// Compares every serialized field, including nextHealingTick.
		/// </summary>
		public bool Equals(HealTeamSpellTO other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (remainingTicks != other.remainingTicks)
			{
				return false;
			}
			if (!Object.Equals(templateId, other.templateId))
			{
				return false;
			}
			if (mappedOwnerPlayerId != other.mappedOwnerPlayerId)
			{
				return false;
			}
			if (!Object.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId))
			{
				return false;
			}
			if (spellCasterHeroId != other.spellCasterHeroId)
			{
				return false;
			}
			if (spellCasterSnakeId != other.spellCasterSnakeId)
			{
				return false;
			}
			if (spellTriggeredAtTick != other.spellTriggeredAtTick)
			{
				return false;
			}
			if (spellLevel != other.spellLevel)
			{
				return false;
			}
			if (nextHealingTick != other.nextHealingTick)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// XORs the hashes of non-default fields into a seed of 1, so equal spells hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 1;
			if (remainingTicks != 0)
			{
				hash ^= remainingTicks.GetHashCode();
			}
			if (templateId != null && templateId.Length != 0)
			{
				hash ^= templateId.GetHashCode();
			}
			if (mappedOwnerPlayerId != 0)
			{
				hash ^= mappedOwnerPlayerId.GetHashCode();
			}
			if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0)
			{
				hash ^= spellCasterHeroTemplateId.GetHashCode();
			}
			if (spellCasterHeroId != 0)
			{
				hash ^= spellCasterHeroId.GetHashCode();
			}
			if (spellCasterSnakeId != 0)
			{
				hash ^= spellCasterSnakeId.GetHashCode();
			}
			if (spellTriggeredAtTick != 0)
			{
				hash ^= spellTriggeredAtTick.GetHashCode();
			}
			if (spellLevel != 0)
			{
				hash ^= spellLevel.GetHashCode();
			}
			if (nextHealingTick != 0)
			{
				hash ^= nextHealingTick.GetHashCode();
			}
			return hash;
		}

		/// <summary>
		/// The raw bytes are the protobuf tag for field 101 with varint wire type; a zero value is
		/// not written.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
		    if (nextHealingTick != 0)
		    {
		        output.WriteRawTag(168, 6);
		        output.WriteInt32(nextHealingTick);
		    }
		}

		/// <summary>
		/// Mirrors WriteSubMessageTo: 2 tag bytes plus the varint size when the value is non-zero.
		/// </summary>
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (nextHealingTick != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(nextHealingTick);
			}
			return size;
		}

		/// <summary>
		/// Overwrites every field from other, including zero and empty values; a null other leaves
		/// this object unchanged.
		/// </summary>
		public void MergeFrom(HealTeamSpellTO other)
		{
			if (other == null)
			{
				return;
			}
			remainingTicks = other.remainingTicks;
			templateId = other.templateId;
			mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			spellCasterHeroId = other.spellCasterHeroId;
			spellCasterSnakeId = other.spellCasterSnakeId;
			spellTriggeredAtTick = other.spellTriggeredAtTick;
			spellLevel = other.spellLevel;
			nextHealingTick = other.nextHealingTick;
		}

		/// <summary>
		/// Field 101 belongs to this type; unknown numbers, including 4, are skipped.
		/// </summary>
		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
					default:
					{
						input.SkipLastField();
						break;
					}
					case 1:
					{
						remainingTicks = input.ReadInt32();
						break;
					}
					case 2:
					{
						templateId = input.ReadString();
						break;
					}
					case 3:
					{
						mappedOwnerPlayerId = input.ReadInt32();
						break;
					}
					case 5:
					{
						spellCasterHeroTemplateId = input.ReadString();
						break;
					}
					case 6:
					{
						spellCasterHeroId = input.ReadInt32();
						break;
					}
					case 7:
					{
						spellCasterSnakeId = input.ReadInt32();
						break;
					}
					case 8:
					{
						spellTriggeredAtTick = input.ReadInt32();
						break;
					}
					case 9:
					{
						spellLevel = input.ReadInt32();
						break;
					}
					case 101:
					{
						nextHealingTick = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
