/*
 * Runs a missile-rain spell that fires one missile per eligible update and keeps its progress as
 * protobuf-serialized state. UpdateSpell looks up the template, stats, projectile and caster, then
 * uses lastShotTick and numMisslesShot to pace the shots and cap how many are fired. With
 * aimPosition set, shots land around that point in a cross pattern; otherwise they go at a random
 * nearby enemy or a point in front of the caster, with reduced damage. The copy constructor,
 * Equals, GetHashCode, MergeFrom and ReadFrom each list every base and subclass field, while
 * WriteSubMessageTo and CalculateSubMessageSize cover only the three subclass fields, so a new
 * field has to be added to each of them.
 */
using System;
using Google.Protobuf;
using snake.gameconfig.spells;
using snake.gameconfig;

namespace snake.model.spells
{
    public class MissileRainSpellTO : SpellTO, IMessage<MissileRainSpellTO>, IMessage, IEquatable<MissileRainSpellTO>, IDeepCloneable<MissileRainSpellTO>
    {
        /// <summary>
        /// Missiles fired so far; it caps the rain at numberOfMissiles and picks the cross offset
        /// for the next shot.
        /// </summary>
        public int numMisslesShot;
        /// <summary>
        /// Tick of the latest shot; it starts at 0, so the first missile can fire once the tick
        /// number reaches attackIntervalTicks.
        /// </summary>
        public int lastShotTick;
        /// <summary>
        /// Centre of the rain; null selects the unaimed branch in UpdateSpell.
        /// </summary>
        public snake.gameconfig.LongPosition aimPosition;

        public MissileRainSpellTO()
        {
        }

        /// <summary>
        /// Copies every field and deep-clones aimPosition, so the copy's target can't be changed
        /// through the source; the string ids are shared, which is harmless because strings are
        /// immutable.
        /// </summary>
        public MissileRainSpellTO(MissileRainSpellTO other) : this()
        {
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
            numMisslesShot = other.numMisslesShot;
            lastShotTick = other.lastShotTick;
            aimPosition = other.aimPosition != null ? protobuf.Cloner.Clone(other.aimPosition) : null;
        }

        protected override void UpdateSpell(BattleProcessContext context)
        {
            // Each lookup below returns silently when it finds nothing, so a bad id or level makes
            // the spell idle rather than throw; a template of another type fails the as-cast the
            // same way.
            var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as MissileRainSpellTemplate;
            if (spellTemplate == null)
            {
                return;
            }

            var spellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as MissileRainSpellStats;
            if (spellStats == null)
            {
                return;
            }

            var projectileTemplate = context.repositoryFactory.battleConfigHandler.config.ProjectileById(spellTemplate.projectileId);
            if(projectileTemplate == null)
            {
                return;
            }

            // When the caster can't be found no missile is fired, and since
            // ShouldRemoveSpellOnOwnerKilled returns false the spell can stay in this idle state.
            var spellOwnerHero = context.LookupHeroById(spellCasterHeroId);
            if (spellOwnerHero == null)
            {
                return;
            }

            // Fires at most one missile per call: with lastShotTick 10 and attackIntervalTicks 5,
            // ticks 11 to 14 return here and tick 15 fires; once numMisslesShot reaches
            // numberOfMissiles, every later call returns here.
            if(lastShotTick + spellTemplate.attackIntervalTicks > context.progress.tickNum || numMisslesShot >= spellTemplate.numberOfMissiles)
            {
                return;
            }
            // Recorded before the shot is attempted, so the interval restarts even if no missile
            // is actually fired below.
            lastShotTick = context.progress.tickNum;

            LongPosition targetPosition;
            // Aimed shots keep the full stats damage; only the unaimed branch reduces it.
            var damage = spellStats.damage;

            if (aimPosition != null)
            {
                // Cloned so the offsets below don't move the stored aimPosition, which later shots
                // still use as their centre.
                targetPosition = aimPosition.Clone();
                // Half the larger side of the area; width 400 and height 300 give areaRadius 200,
                // so each offset below is 100.
                var areaRadius = Math.Max(spellTemplate.affectAreaWidth, spellTemplate.affectAreaHeight) / 2;
                // Shot 0 hits the centre, shots 1 to 4 step to +y, -x, -y and +x, and any shot
                // from 5 on hits the centre again because no case matches.
                switch (numMisslesShot)
                {
                    case 1:
                        targetPosition.y = targetPosition.y + (areaRadius / 2);
                        break;
                    case 2:
                        targetPosition.x = targetPosition.x - (areaRadius / 2);
                        break;
                    case 3:
                        targetPosition.y = targetPosition.y - (areaRadius / 2);
                        break;
                    case 4:
                        targetPosition.x = targetPosition.x + (areaRadius / 2);
                        break;
                }

            }
            else
            {
                // Unaimed shots lose a third of their damage: 90 becomes 90 - 30 = 60.
                damage = damage - (damage / 3);
                // Picks a random enemy within manualAimExtraRange of the caster, using the
                // caster's player id and position for the search.
                var manualFiredTargetHero = TargetHelper.FindRandomEnemyInCircle(context, spellOwnerHero.mappedPlayerId, spellOwnerHero.position, spellTemplate.manualAimExtraRange);
                if (manualFiredTargetHero != null)
                {
                    targetPosition = manualFiredTargetHero.position;
                }
                else
                {
                    // With no enemy in range, the missile goes to a point in front of the caster
                    // at the same range.
                    targetPosition = GetInFrontDestination(context, spellOwnerHero, spellTemplate, spellTemplate.manualAimExtraRange);
                }
            }

            // If the service returns anything other than an AttackDestinationRangeApproach, no
            // missile is shot, yet numMisslesShot still advances below.
            var attackDestApproach = context.repositoryFactory.attackFightApplier.attackApproachService
                .GetAttackApproach(AttackType.RANGED_DESTINATION) as AttackDestinationRangeApproach;
            if (attackDestApproach != null)
            {
                attackDestApproach.ShootToDestination(context.tickConstants, context.progress, spellOwnerHero, targetPosition, 
                        context.actionEvents, damage, projectileTemplate.id, noKnockback: false);
            }

            // Incremented after the shot so that the switch above used the index of the current
            // missile.
            numMisslesShot += 1;
        }

        /// <summary>
        /// Returns the x and y of the front-central bounding box built at the given radius, without
        /// reading template. Returns null when the generator for CODE_FRONT_CENTRAL_POINT is not an
        /// AttackingAreaGeneratorFrontCentral.
        /// </summary>
        private LongPosition GetInFrontDestination(BattleProcessContext context, HeroTO spellOwnerHero, MissileRainSpellTemplate template, int radius)
        {
            var attackingAreaGen = context.repositoryFactory.attackingAreaService.GetAttackAreaGenerator(AttackAngle.CODE_FRONT_CENTRAL_POINT) as AttackingAreaGeneratorFrontCentral;
            if (attackingAreaGen != null)
            {
                var attackRangeBoundingBox = attackingAreaGen.GenerateAttackingBoundingBox(spellOwnerHero, radius);
                return new LongPosition(attackRangeBoundingBox.x, attackRangeBoundingBox.y);
                
            }
            return null;
        }

        /// <summary>
        /// No end-of-spell work is done; all spell state lives in this object's fields.
        /// </summary>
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
        /// Both clone methods go through the copy constructor, so they share its deep copy of
        /// aimPosition.
        /// </summary>
        public MissileRainSpellTO Clone()
        {
            return new MissileRainSpellTO(this);
        }


        public override object CloneMessage()
        {
            return new MissileRainSpellTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as MissileRainSpellTO);
        }

        /// <summary>
        /// Compares every base and subclass field in turn; the strings and aimPosition go through
        /// protobuf.Comparator, and the integers through !=.
        /// </summary>
        public bool Equals(MissileRainSpellTO other)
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
            if (numMisslesShot != other.numMisslesShot)
            {
                return false;
            }
            if (lastShotTick != other.lastShotTick)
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
            // XOR of every non-default field, so fields left at zero, empty or null add nothing;
            // objects that are equal under Equals therefore get the same hash.
            int hash = 1;
            if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
            if (templateId != null && templateId.Length > 0) hash ^= templateId.GetHashCode();
            if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
            if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length > 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
            if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
            if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
            if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
            if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
            if (numMisslesShot != 0) hash ^= numMisslesShot.GetHashCode();
            if (lastShotTick != 0) hash ^= lastShotTick.GetHashCode();
            if (aimPosition != null) hash ^= aimPosition.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes only this class's fields and skips zero and null values; tags 101, 102 and 104
        /// match the cases in ReadFrom.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if (numMisslesShot != 0)
            {
                output.WriteTag(101, WireFormat.WireType.Varint);
                output.WriteInt32(numMisslesShot);
            }
            if (lastShotTick != 0)
            {
                output.WriteTag(102, WireFormat.WireType.Varint);
                output.WriteInt32(lastShotTick);
            }
            if (aimPosition != null)
            {
                output.WriteTag(104, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(aimPosition);
            }
        }
        /// <summary>
        /// Must add up to exactly the bytes WriteSubMessageTo writes. Each tag takes 2 bytes
        /// because field numbers from 16 to 2047 need a two-byte varint key; for example, field 101
        /// with varint type becomes key 808.
        /// </summary>
        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (numMisslesShot != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(numMisslesShot);
            }
            if (lastShotTick != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(lastShotTick);
            }
            if (aimPosition != null)
            {
                size += 2 + CodedOutputStream.ComputeMessageSize(aimPosition);
            }
            return size;
        }
        /// <summary>
        /// Overwrites every scalar from other, including zeros, so for those fields it acts as a
        /// copy; aimPosition is merged into the existing instance and left alone when other has
        /// none.
        /// </summary>
        public void MergeFrom(MissileRainSpellTO other)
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
            numMisslesShot = other.numMisslesShot;
            lastShotTick = other.lastShotTick;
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
        /// Reads tags until ReadTag returns 0 at the end of the input; field numbers with no case,
        /// such as 4, are skipped rather than rejected.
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
                        numMisslesShot = input.ReadInt32();
                        break;
                    case 102:
                        lastShotTick = input.ReadInt32();
                        break;
                    // A repeated aimPosition field merges into the instance already read instead
                    // of replacing it.
                    case 104:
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
