/*
 * Runs a spell that fires fans of projectiles in waves at one enemy and keeps its wave state as
 * protobuf-serialized fields. On the first update, UpdateSpell picks a random enemy in a box
 * around the caster unless InitTargetHero already set one. After that it fires one wave per call
 * while waves remain and nextWaveTick has passed. ShootProjectiles fixes the direction to that
 * enemy on the first wave that fires, stores it in directionToEnemy, and sprays a centre
 * projectile plus alternating side ones; UpdateSpell can rotate that stored direction after each
 * wave. The remaining methods copy, compare, hash, merge and serialize the base and subclass
 * fields.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.spells;

namespace snake.model.spells
{
    public class MultiProjectilesSpellTO : SpellTO, IMessage<MultiProjectilesSpellTO>, IMessage, IEquatable<MultiProjectilesSpellTO>, IDeepCloneable<MultiProjectilesSpellTO>
    {
        /// <summary>
        /// Tick after which the next wave may fire; it starts at 0, so the first wave fires on any
        /// update with a positive tick number.
        /// </summary>
        public int nextWaveTick;
        /// <summary>
        /// Waves fired so far; it is counted even when ShootProjectiles returned early without
        /// firing.
        /// </summary>
        public int waveCount;
        /// <summary>
        /// Hero the waves aim at; 0 means none has been chosen yet and lets the random pick run on
        /// the first tick.
        /// </summary>
        public int targetHeroId;
        /// <summary>
        /// Normalized aim direction, fixed at the first wave that fires and reused for all later
        /// waves, so the waves don't follow the target after that.
        /// </summary>
        public snake.gameconfig.LongPosition directionToEnemy;

        public MultiProjectilesSpellTO()
        {
        }

        /// <summary>
        /// Copies every field and deep-clones directionToEnemy, so rotating the copy's direction
        /// leaves the source unchanged.
        /// </summary>
        public MultiProjectilesSpellTO(MultiProjectilesSpellTO other) : this()
        {
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
            nextWaveTick = other.nextWaveTick;
            waveCount = other.waveCount;
            targetHeroId = other.targetHeroId;
            directionToEnemy = other.directionToEnemy != null ? protobuf.Cloner.Clone(other.directionToEnemy) : null;
        }

        protected override void UpdateSpell(BattleProcessContext context)
        {
            var gameConfig = context.GetBattleConfigHandler().config;
            var spellTemplate = gameConfig.GetSpellTemplate(templateId) as MultiProjectilesSpellTemplate;
            if (spellTemplate == null)
            {
                return;
            }
            // The stats feed GetDuration; comparing the duration with remainingTicks tells whether
            // this is the spell's first update.
            SpellStats spellStats = context.GetBattleConfigHandler().config.GetSpellStats(templateId, spellLevel);
            // The random pick only runs on the update where remainingTicks still equals the full
            // duration and no target was preset; if the box holds no enemy, targetHeroId stays 0.
            if (remainingTicks == spellTemplate.GetDuration(spellStats) && targetHeroId == 0)
            {
                // first tick, init target hero
                var myHero = context.LookupHeroById(spellCasterHeroId);
                var targetHero = TargetHelper.FindRandomEnemyInBox(context, myHero.mappedPlayerId, myHero.position,
                    spellTemplate.affectAreaWidth, spellTemplate.affectAreaHeight);
                if (targetHero != null)
                {
                    targetHeroId = targetHero.heroId;
                }
            }
            // shoot all projects for this tick
            // update the wave count
            while (waveCount < spellTemplate.numberOfProjectileWaves && nextWaveTick < context.progress.tickNum)
            {
                // The loop fires at most one wave per call: nextWaveTick becomes the current tick
                // plus waveIntervalInTicks, which ends the strict < test unless the interval is
                // negative. With an interval of 5, a wave at tick 10 sets nextWaveTick to 15, and
                // the next wave fires at tick 16.
                ShootProjectiles(context, spellTemplate);
                waveCount++;
                nextWaveTick = context.progress.tickNum + spellTemplate.waveIntervalInTicks;
                // Turns the stored direction for the next wave; nothing rotates until
                // ShootProjectiles has set directionToEnemy.
                if (spellTemplate.rotateAnglePerWave > 0 && directionToEnemy != null)
                {
                    directionToEnemy = directionToEnemy.Rotate(spellTemplate.rotateAnglePerWave);
                }
            }
        }

        /// <summary>
        /// Fires one wave from the caster's position, and returns without firing when the caster or
        /// the target hero can't be found.
        /// </summary>
        private void ShootProjectiles(BattleProcessContext context, MultiProjectilesSpellTemplate spellTemplate)
        {
            // spellcaster hero which project come out from
            var gameConfig = context.GetBattleConfigHandler().config;
            HeroTO spellOwnerHero = context.LookupHeroById(spellCasterHeroId);
            if (spellOwnerHero == null)
            {
                return;
            }
            ProjectileTemplate projTemplate = gameConfig.ProjectileById(spellTemplate.projectileTemplateId);
            HeroTO targetHero = context.LookupHeroById(targetHeroId);
            if (targetHero == null)
            {
                return;
            }

            // compute once and store
            if (directionToEnemy == null)
            {
                // Uses the heroes' positions at the first wave that fires; later waves keep this
                // direction even if either hero moves.
                LongPosition vectorToTargetHero = targetHero.position - spellOwnerHero.position;
                directionToEnemy = vectorToTargetHero.Clone().Normalize();
            }
            // One list shared by every projectile in this wave; it holds the caster's id only when
            // the projectile template sets backToAttacker and is empty otherwise.
            var encounteringHerosIds = new List<int>();
            if (projTemplate.backToAttacker)
            {
                encounteringHerosIds.Add(spellOwnerHero.heroId);
            }
            // The centre projectile flies straight along directionToEnemy, with damage taken from
            // the caster's current attack power.
            ProjectileTO projectileTO = context.repositoryFactory.projectileService
                .AddProjectile(context.progress, projTemplate, spellOwnerHero, spellOwnerHero.position,
                    directionToEnemy, context.repositoryFactory.heroService.GetHeroAttackPower(spellOwnerHero));
            projectileTO.continueToHeroIds = encounteringHerosIds;
            context.actionEvents.Enqueue(new ShootProjectileEvent(projectileTO.projectileId, hasBoom: true));

            // Side projectiles alternate around the centre line: the angle is ((i - 1) / 2 + 1) *
            // gap, odd i rotates by -angle and even i by +angle. With 5 projectiles and a gap of
            // 10, the directions are 0, -10, +10, -20 and +20; with numberOfProjectiles of 1 or
            // less, only the centre one is shot.
            for (int i = 1; i < spellTemplate.numberOfProjectiles; i++)
            {
                LongPosition direction = directionToEnemy;
                var angle = ((i - 1) / 2 + 1) * spellTemplate.projectileAngleGap;
                if (i % 2 == 0)
                {
                    direction = directionToEnemy.Rotate(angle).Normalize();
                }
                else
                {
                    direction = directionToEnemy.Rotate(-angle).Normalize();
                }
                var projTO = context.repositoryFactory.projectileService
                    .AddProjectile(context.progress, projTemplate, spellOwnerHero, spellOwnerHero.position, 
                        direction, context.repositoryFactory.heroService.GetHeroAttackPower(spellOwnerHero));
                // Assigns the same list instance as the centre projectile, so a change made to one
                // projectile's list shows up in all of them.
                projTO.continueToHeroIds = encounteringHerosIds;
                context.actionEvents.Enqueue(new ShootProjectileEvent(projTO.projectileId, hasBoom: true));
            }
        }

        protected override void EndSpell(BattleProcessContext context)
        {
            
        }

        /// <summary>
        /// Presets the target; because UpdateSpell only picks at random while targetHeroId is 0, a
        /// preset target wins. A null hero leaves the current target unchanged.
        /// </summary>
        public override void InitTargetHero(HeroTO hero)
        {
            if (hero == null)
            {
                return;
            }
            targetHeroId = hero.heroId;
        }

        /// <summary>
        /// Returning true, unlike the missile rain and poison cloud spells, marks this spell for
        /// removal when the owner-killed check runs.
        /// </summary>
        public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
        {
            return true;
        }
        

        /// <summary>
        /// Both clone paths use the copy constructor and its deep copy of directionToEnemy.
        /// </summary>
        public MultiProjectilesSpellTO Clone()
        {
            return new MultiProjectilesSpellTO(this);
        }


        public override object CloneMessage()
        {
            return new MultiProjectilesSpellTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as MultiProjectilesSpellTO);
        }

        /// <summary>
        /// Field-by-field equality over the base and subclass fields; directionToEnemy and the
        /// string ids go through protobuf.Comparator.
        /// </summary>
        public bool Equals(MultiProjectilesSpellTO other)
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
            if (nextWaveTick != other.nextWaveTick)
            {
                return false;
            }
            if (waveCount != other.waveCount)
            {
                return false;
            }
            if (targetHeroId != other.targetHeroId)
            {
                return false;
            }
            if (!protobuf.Comparator.Equals(directionToEnemy, other.directionToEnemy))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // XOR of non-default fields only, which keeps the hashes equal for objects that Equals
            // treats as equal.
            int hash = 1;
            if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
            if (templateId != null && templateId.Length > 0) hash ^= templateId.GetHashCode();
            if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
            if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length > 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
            if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
            if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
            if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
            if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
            if (nextWaveTick != 0) hash ^= nextWaveTick.GetHashCode();
            if (waveCount != 0) hash ^= waveCount.GetHashCode();
            if (targetHeroId != 0) hash ^= targetHeroId.GetHashCode();
            if (directionToEnemy != null) hash ^= directionToEnemy.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes only the subclass fields, with tags 100 to 103, and skips zero and null values;
        /// ReadFrom uses the same numbers.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if (nextWaveTick != 0)
            {
                output.WriteTag(100, WireFormat.WireType.Varint);
                output.WriteInt32(nextWaveTick);
            }
            if (waveCount != 0)
            {
                output.WriteTag(101, WireFormat.WireType.Varint);
                output.WriteInt32(waveCount);
            }
            if (targetHeroId != 0)
            {
                output.WriteTag(102, WireFormat.WireType.Varint);
                output.WriteInt32(targetHeroId);
            }
            if (directionToEnemy != null)
            {
                output.WriteTag(103, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(directionToEnemy);
            }
        }
        /// <summary>
        /// Mirrors WriteSubMessageTo byte for byte; every tag here takes two bytes because field
        /// numbers 100 to 103 are above 15.
        /// </summary>
        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (nextWaveTick != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(nextWaveTick);
            }
            if (waveCount != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(waveCount);
            }
            if (targetHeroId != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(targetHeroId);
            }
            if (directionToEnemy != null)
            {
                size += 2 + CodedOutputStream.ComputeMessageSize(directionToEnemy);
            }
            return size;
        }
        /// <summary>
        /// Copies all scalars even when other's value is zero, then merges directionToEnemy into
        /// the existing instance; a null in other keeps the current direction.
        /// </summary>
        public void MergeFrom(MultiProjectilesSpellTO other)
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
            nextWaveTick = other.nextWaveTick;
            waveCount = other.waveCount;
            targetHeroId = other.targetHeroId;
            if (other.directionToEnemy != null)
            {
                if (directionToEnemy == null)
                {
                    directionToEnemy = new snake.gameconfig.LongPosition();
                }
                directionToEnemy.MergeFrom(other.directionToEnemy);
            }
        }

        /// <summary>
        /// Reads tagged fields until ReadTag returns 0; the base fields use numbers 1 to 9 without
        /// 4, and any number with no case is skipped.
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
                    case 100:
                        nextWaveTick = input.ReadInt32();
                        break;
                    case 101:
                        waveCount = input.ReadInt32();
                        break;
                    case 102:
                        targetHeroId = input.ReadInt32();
                        break;
                    // Merges into an existing directionToEnemy rather than replacing it.
                    case 103:
                        if (directionToEnemy == null)
                        {
                            directionToEnemy = new snake.gameconfig.LongPosition();
                        }
                        input.ReadMessage(directionToEnemy);
                        break;
                }
            }
        }
    }

}
