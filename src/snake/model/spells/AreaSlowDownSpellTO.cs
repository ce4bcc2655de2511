/*
 * Defines a spell that slows every enemy snake whose leading hero is within a radius of the caster
 * hero, and attaches an area view to that hero. UpdateSpell loads the template and level stats
 * from the battle config and waits until nextActiveTick is reached. On the starting tick it queues
 * the view event, then scans all snakes and gives each one in range a negative speed effect
 * through the snake service. EndSpell removes the view, and ResyncSpellView queues it again using
 * the player id cached on the starting tick. The remaining members handle copying, equality,
 * hashing and protobuf reading and writing, where nextActiveTick is the only field beyond the
 * shared spell fields.
 */
using Google.Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using snake.gameconfig.spells;
using snake.gameconfig;
using protobuf;

namespace snake.model.spells
{
    public class AreaSlowDownSpellTO : SpellTO, IMessage<AreaSlowDownSpellTO>
    {
        /// <summary>
        /// Set from the caster hero's mappedPlayerId on the starting tick in UpdateSpell, and
        /// passed in the view events from both UpdateSpell and ResyncSpellView.
        /// </summary>
        int spellCasterMappedPlayerId = 0;
        /// <summary>
        /// UpdateSpell does nothing while the current tick is below this value: a value of 120
        /// skips ticks up to 119 and acts from 120 on. It is serialized as field 100.
        /// </summary>
        public int nextActiveTick = 0;

        public AreaSlowDownSpellTO() { }

        /// <summary>
        /// Copies every shared spell field plus nextActiveTick. Strings are immutable, so sharing
        /// their references needs no deep copy.
        /// </summary>
        public AreaSlowDownSpellTO(AreaSlowDownSpellTO other) : this()
        {
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
            nextActiveTick = other.nextActiveTick;
        }

        protected override void UpdateSpell(BattleProcessContext context)
        {
            // If a config entry is missing or of another type, the as cast yields null and the
            // whole tick does nothing.
            AreaSlowDownSpellTemplate template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as AreaSlowDownSpellTemplate;
            if (template == null)
            {
                return;
            }
            AreaSlowDownSpellStats stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as AreaSlowDownSpellStats;
            if (stats == null)
            {
                return;
            }
            if (nextActiveTick > context.progress.tickNum)
            {
                return;
            }
            // Without the caster hero there is no centre for the area, so nothing is slowed on
            // this tick.
            HeroTO spellCasterHero = context.LookupHeroById(spellCasterHeroId);
            if (spellCasterHero == null)
            {
                return;
            }
            // The view is sent only while remainingTicks equals the duration computed from
            // template and stats. For a countdown that starts at that value, this is the first
            // processed tick.
            if (remainingTicks == template.GetDuration(stats))
            {
                spellCasterMappedPlayerId = spellCasterHero.mappedPlayerId;
                // Integer division truncates, so an affectAreaWidth of 2500 gives 2. Both sizes go
                // into the view event with a fixed North direction.
                int snakeLengthCells = (int)(template.affectAreaWidth / 1000L);
                int snakeWidthCells = (int)(template.affectAreaHeight / 1000L);
                context.actionEvents.Enqueue(new AddSpellViewToHero(template.spellAreaViewPrefab, template.id, spellCasterHeroId, spellCasterMappedPlayerId, snakeLengthCells, snakeWidthCells, Direction.North));
            }
            // Uses half of the smaller area side: width 4000 and height 3000 give a radius of
            // 1500.
            int hitRadius = Math.Min(template.affectAreaWidth, template.affectAreaHeight) / 2;
            for (int i = 0; i < context.progress.snakes.Count; i++)
            {
                SnakeTO targetSnake = context.progress.snakes[i];
                // The caster's own snake is never slowed.
                if (targetSnake.snakeId == spellCasterSnakeId)
                {
                    continue;
                }
                // Allies are found by checking the team against mappedOwnerPlayerId, not against
                // the cached caster player id.
                if (context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, targetSnake.mappedPlayerId, mappedOwnerPlayerId))
                {
                    continue;
                }
                // A snake with no heroes has no leader to measure from, so it is skipped before
                // GetSnakeLeader is called.
                if (targetSnake.heroes.Count == 0)
                {
                    continue;
                }
                HeroTO head = targetSnake.GetSnakeLeader();
                // Only the leader's position counts; other heroes of the snake inside the radius
                // do not trigger the slow. The test is inclusive, so a distance equal to hitRadius
                // still hits.
                long distance = LongPosition.Distance(head.position, spellCasterHero.position);
                if (distance <= hitRadius)
                {
                    // Passes the negated slowdownAmount as the boost, and the current tick plus
                    // dotIntervalTicks as the tick argument: at tick 200 with an interval of 10
                    // that argument is 210.
                    context.repositoryFactory.snakeService.AddSpeedBoostEffect(targetSnake, -stats.slowdownAmount, context.progress.tickNum + template.dotIntervalTicks);
                }
            }
        }

        protected override void EndSpell(BattleProcessContext context)
        {
            // Removal is keyed by caster hero id and template id, the same ids used when the view
            // was added.
            context.actionEvents.Enqueue(new RemoveSpellViewFromHero(spellCasterHeroId, templateId));
        }

        public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
        {
            // The slow ends when its owner is killed.
            return true;
        }

        /// <summary>
        /// Queues the same AddSpellViewToHero as the starting tick, behind the same config guards,
        /// so the view can be rebuilt without running UpdateSpell.
        /// </summary>
        public override void ResyncSpellView(BattleRepositoryFactory battleRepositoryFactory, Queue<ActionEvent> actionEvents)
        {
            AreaSlowDownSpellTemplate template = battleRepositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as AreaSlowDownSpellTemplate;
            if (template == null)
            {
                return;
            }
            AreaSlowDownSpellStats stats = battleRepositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as AreaSlowDownSpellStats;
            if (stats == null)
            {
                return;
            }
            int snakeLengthCells = (int)(template.affectAreaWidth / 1000L);
            int snakeWidthCells = (int)(template.affectAreaHeight / 1000L);
            actionEvents.Enqueue(new AddSpellViewToHero(template.spellAreaViewPrefab, template.id, spellCasterHeroId, spellCasterMappedPlayerId, snakeLengthCells, snakeWidthCells, Direction.North));
        }

        public AreaSlowDownSpellTO Clone()
        {
            return new AreaSlowDownSpellTO(this);
        }

        public override object CloneMessage()
        {
            return new AreaSlowDownSpellTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as AreaSlowDownSpellTO);
        }

        /// <summary>
        /// Value equality over the shared spell fields and nextActiveTick. Null is never equal, and
        /// the same instance always is.
        /// </summary>
        public bool Equals(AreaSlowDownSpellTO other)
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
            if (!Comparator.Equals(templateId, other.templateId)) return false;
            if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) return false;
            if (!Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) return false;
            if (spellCasterHeroId != other.spellCasterHeroId) return false;
            if (spellCasterSnakeId != other.spellCasterSnakeId) return false;
            if (spellTriggeredAtTick != other.spellTriggeredAtTick) return false;
            if (spellLevel != other.spellLevel) return false;
            if (nextActiveTick != other.nextActiveTick) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Starts from 1 and XORs in the hash of each field that is not 0 or empty. Default
            // fields add nothing, so equal objects hash alike.
            int hash = 1;
            if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
            if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
            if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
            if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
            if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
            if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
            if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
            if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
            if (nextActiveTick != 0) hash ^= nextActiveTick.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            // Writes only this subtype's field, as tag 100 with a varint, and leaves it out when
            // zero; ReadFrom then keeps the default of 0.
            if (nextActiveTick != 0)
            {
                output.WriteTag(100, WireFormat.WireType.Varint);
                output.WriteInt32(nextActiveTick);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (nextActiveTick != 0)
            {
                // Must match WriteSubMessageTo byte for byte: tag size plus varint size when the
                // value is nonzero, otherwise 0.
                size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(nextActiveTick);
            }
            return size;
        }

        public void MergeFrom(AreaSlowDownSpellTO other)
        {
            if (other == null)
            {
                return;
            }
            // Copies every field unconditionally, so zero or empty values in other overwrite this
            // one's. A null other leaves this object unchanged.
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
            nextActiveTick = other.nextActiveTick;
        }

        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of input. Field numbers without a
            // case, including 4, are skipped.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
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
                    case 100:
                        {
                            // Field 100 is this subtype's own field, matching the tag used in
                            // WriteSubMessageTo.
                            nextActiveTick = input.ReadInt32();
                            break;
                        }
                }
            }
        }
    }
}
