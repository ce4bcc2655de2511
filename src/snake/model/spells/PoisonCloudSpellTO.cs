/*
 * Runs a poison-cloud spell that, on its first update, launches a fan of projectiles all tied to
 * one periodic poison damage effect, and keeps its aim point as protobuf-serialized state.
 * UpdateSpell detects the first update by comparing remainingTicks with the template's duration
 * and only then calls ShootPoisonCloud. ShootPoisonCloud creates the damage-over-time effect,
 * works out the shot direction from aimPosition or from the caster's facing, and adds the
 * projectiles. The remaining methods copy, compare, hash, merge and serialize the base fields plus
 * aimPosition.
 */
using System;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model.effects;

namespace snake.model.spells
{
    public class PoisonCloudSpellTO : SpellTO, IMessage<PoisonCloudSpellTO>, IMessage, IEquatable<PoisonCloudSpellTO>, IDeepCloneable<PoisonCloudSpellTO>
    {
        /// <summary>
        /// Point the cloud is fired toward; null lets the caster's facing direction decide the
        /// shot.
        /// </summary>
        public snake.gameconfig.LongPosition aimPosition;

        public PoisonCloudSpellTO()
        {
        }

        /// <summary>
        /// Copies all fields and deep-clones aimPosition, so the copy's aim can change
        /// independently of the source.
        /// </summary>
        public PoisonCloudSpellTO(PoisonCloudSpellTO other) : this()
        {
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
            aimPosition = other.aimPosition != null ? protobuf.Cloner.Clone(other.aimPosition) : null;
        }

        protected override void UpdateSpell(BattleProcessContext context)
        {
            var gameConfig = context.GetBattleConfigHandler().config;
            var spellTemplate = gameConfig.GetSpellTemplate(templateId) as PoisonCloudSpellTemplate;
            if (spellTemplate == null)
            {
                return;
            }
            var spellStats = context.GetBattleConfigHandler().config.GetSpellStats(templateId, spellLevel);
            // Fires only on the update where remainingTicks still equals the full duration from
            // the template and stats; every other update does nothing, so the spell fires a single
            // volley.
            if (remainingTicks == spellTemplate.GetDuration(spellStats))
            {
                ShootPoisonCloud(context, gameConfig, spellTemplate);
            }
        }

        private void ShootPoisonCloud(BattleProcessContext context, GameConfig gameConfig, PoisonCloudSpellTemplate spellTemplate)
        {
            // A missing projectile template cancels the volley before any effect is created.
            var projTemplate = gameConfig.ProjectileById(spellTemplate.projectileTemplateId);
            if(projTemplate == null) {
                return;
            }
            var spellOwnerHero = context.LookupHeroById(spellCasterHeroId);
            // The stats come from the hero's spellLevel, not from this spell's spellLevel field,
            // so the two levels can give different stats when they differ.
            var poisonCloudSpellStats = gameConfig.GetSpellStats(spellTemplate.id, spellOwnerHero.spellLevel) as PoisonCloudSpellStats;
            // One effect is created per volley, and every projectile below points to it through
            // periodicEffectId.
            var dotEffect = context.repositoryFactory.periodicEffectService.CreateDotPoisonDamage(context.progress, spellTemplate, poisonCloudSpellStats, spellOwnerHero);

            LongPosition shootDir;
            // Aimed casts shoot along the normalized vector from the caster to aimPosition;
            // unaimed ones shoot along the caster's facing, converted to a position vector.
            if(aimPosition != null)
            {
                shootDir = (aimPosition - spellOwnerHero.position).Clone().Normalize();
            }
            else
            {
                shootDir = context.repositoryFactory.directionService.ConvertDirectionToPosition(spellOwnerHero.direction).Normalize();
            }
            // Attack power 0 is passed here, unlike in MultiProjectilesSpellTO; the projectiles
            // carry the poison effect through periodicEffectId.
            var projTO = context.repositoryFactory.projectileService.AddProjectile(context.progress, projTemplate, spellOwnerHero, spellOwnerHero.position, shootDir, 0);
            projTO.periodicEffectId = dotEffect.effectId;
            context.actionEvents.Enqueue(new ShootProjectileEvent(projTO.projectileId, hasBoom: true));

            // Same fan pattern: i = 1, 2, 3 and 4 rotate by -gap, +gap, -2gap and +2gap, so 3
            // projectiles with a gap of 15 fly at 0, -15 and +15; with numberOfProjectiles of 1 or
            // less, only the centre shot is fired.
            for (int i = 1; i < spellTemplate.numberOfProjectiles; i++)
            {
                LongPosition direction = shootDir;
                var angle = ((i - 1) / 2 + 1) * spellTemplate.projectileAngleGap;
                if (i % 2 == 0)
                {
                    direction = shootDir.Rotate(angle).Normalize();
                }
                else
                {
                    direction = shootDir.Rotate(-angle).Normalize();
                }
                var projTO2 = context.repositoryFactory.projectileService.AddProjectile(context.progress, projTemplate, spellOwnerHero, spellOwnerHero.position, direction, 0);
                projTO2.periodicEffectId = dotEffect.effectId;
                context.actionEvents.Enqueue(new ShootProjectileEvent(projTO2.projectileId, hasBoom: true));
            }
        }

        protected override void EndSpell(BattleProcessContext context)
        {
            
        }

        /// <summary>
        /// Returning false keeps the spell when the owner-killed check runs.
        /// </summary>
        public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
        {
            return false;
        }

        /// <summary>
        /// Clone and CloneMessage both go through the copy constructor.
        /// </summary>
        public PoisonCloudSpellTO Clone()
        {
            return new PoisonCloudSpellTO(this);
        }


        public override object CloneMessage()
        {
            return new PoisonCloudSpellTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as PoisonCloudSpellTO);
        }

        /// <summary>
        /// Compares all base fields and aimPosition; aimPosition and the string ids use
        /// protobuf.Comparator.
        /// </summary>
        public bool Equals(PoisonCloudSpellTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (remainingTicks != other.remainingTicks)
            {
                return false;
            }
            if (!protobuf.Comparator.Equals(templateId, other.templateId))
            {
                return false;
            }
            if (mappedOwnerPlayerId != other.mappedOwnerPlayerId)
            {
                return false;
            }
            if (!protobuf.Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId))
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
            if (!protobuf.Comparator.Equals(aimPosition, other.aimPosition))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // XOR of non-default fields, so unset ones contribute nothing and equal objects hash
            // alike.
            int hash = 1;
            if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
            if (templateId != null && templateId.Length > 0) hash ^= templateId.GetHashCode();
            if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
            if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length > 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
            if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
            if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
            if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
            if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
            if (aimPosition != null) hash ^= aimPosition.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes only aimPosition, as field 101, and only when it is set.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if (aimPosition != null)
            {
                output.WriteTag(101, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(aimPosition);
            }
        }
        /// <summary>
        /// Matches WriteSubMessageTo: 2 tag bytes for field 101 plus the length-prefixed message
        /// size.
        /// </summary>
        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (aimPosition != null)
            {
                size += 2 + CodedOutputStream.ComputeMessageSize(aimPosition);
            }
            return size;
        }
        /// <summary>
        /// Copies every base scalar, zeros included, and merges aimPosition into the existing one
        /// when other has it.
        /// </summary>
        public void MergeFrom(PoisonCloudSpellTO other)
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
            if (other.aimPosition != null)
            {
                if (aimPosition == null)
                {
                    aimPosition = new snake.gameconfig.LongPosition();
                }
                aimPosition.MergeFrom(other.aimPosition);
            }
        }

        /// <summary>
        /// Reads until ReadTag returns 0 and skips unknown field numbers; a repeated field 101
        /// merges into the existing aimPosition.
        /// </summary>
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
                        if (aimPosition == null)
                        {
                            aimPosition = new snake.gameconfig.LongPosition();
                        }
                        input.ReadMessage(aimPosition);
                        break;
                }
            }
        }
    }
}
