using Google.Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using snake.gameconfig.spells;
using snake.gameconfig;
using common;
using protobuf;

namespace snake.model.spells
{
    /// <summary>
    /// Each update hits the enemy hero with the lowest hp inside the area around the caster, then
    /// sends a projectile event for the client animation.
    /// </summary>
    public class AssassinSpellTO : SpellTO, IMessage<AssassinSpellTO>
    {
        public AssassinSpellTO() { }

        public AssassinSpellTO(AssassinSpellTO other) : this()
        {
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
        }

        protected override void UpdateSpell(BattleProcessContext context)
        {
            AssassinSpellTemplate template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as AssassinSpellTemplate;
            if (template == null)
            {
                return;
            }
            AssassinSpellStats stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as AssassinSpellStats;
            if (stats == null)
            {
                return;
            }
            ProjectileTemplate projectileTemplate = context.repositoryFactory.battleConfigHandler.config.ProjectileById(template.projectileId);
            if (projectileTemplate == null)
            {
                return;
            }
            HeroTO spellCaster = context.LookupHeroById(spellCasterHeroId);
            if (spellCaster == null)
            {
                return;
            }
            // The search box is centred on the caster and sized by the template's area width and
            // height.
            BoundingBoxTO bb = new BoundingBoxTO(spellCaster.position, (long)template.affectAreaWidth, (long)template.affectAreaHeight);
            List<NGQuadTreeItem> enemyHeroes = context.heroesCollisionRepository.FindCollisions(bb);
            HeroTO targetHero = null;
            for (int i = 0; i < enemyHeroes.Count; i++)
            {
                // The search can return items that are not heroes; those are ignored.
                HeroNGCollidable collidable = enemyHeroes[i] as HeroNGCollidable;

                if (collidable == null)
                {
                    continue;
                }
                HeroTO possibleTargetHero = collidable.GetHeroTO();
                // The owner's heroes and its teammates' heroes are excluded.
                if (possibleTargetHero.mappedPlayerId == mappedOwnerPlayerId || context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, possibleTargetHero.mappedPlayerId, mappedOwnerPlayerId))
                {
                    continue;
                }
                if (targetHero == null)
                {
                    targetHero = possibleTargetHero;
                    continue;
                }
                // Strict greater-than means that on equal hp, the hero found first stays the
                // target.
                if (targetHero.hp > possibleTargetHero.hp)
                {
                    targetHero = possibleTargetHero;
                }
            }
            if (targetHero != null)
            {
                // Damage is applied at once; the projectile below is only visual and carries the
                // damage actually dealt.
                int hpDamaged = context.repositoryFactory.heroService.DamageHero(context, targetHero, stats.damage, mappedOwnerPlayerId);

                long distance = LongPosition.Distance(spellCaster.position, targetHero.position);
                // Flight time is converted to client milliseconds; for example 3 ticks at 100 ms
                // per tick gives 300 ms.
                int ticks = context.repositoryFactory.projectileService.GetProjectilesTicks(projectileTemplate, distance);
                int clientMS = ticks * context.tickConstants.tickIntervalMs;
                context.actionEvents.Enqueue(new ShootAccurateSpellProjectileEvent(spellCaster.heroId, targetHero.heroId, template.projectileId, hpDamaged, clientMS));
            }
        }

        protected override void EndSpell(BattleProcessContext context)
        {
            // Do nothing
        }

        /// <summary>
        /// The spell is kept when its owner dies.
        /// </summary>
        public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
        {
            return false;
        }

        public AssassinSpellTO Clone()
        {
            return new AssassinSpellTO(this);
        }

        public override object CloneMessage()
        {
            return new AssassinSpellTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as AssassinSpellTO);
        }

        public bool Equals(AssassinSpellTO other)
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
            return true;
        }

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
            return hash;
        }

        /// <summary>
        /// This type has no fields of its own, so nothing beyond the common spell fields is
        /// written.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            return size;
        }

        public void MergeFrom(AssassinSpellTO other)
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
        }

        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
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
                }
            }
        }
    }
}
