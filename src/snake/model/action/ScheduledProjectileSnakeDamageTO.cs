/*
 * A scheduled action that, when run, damages a snake with a projectile and then stuns it. Apply
 * looks the snake up by id and sends the damage down one of three paths chosen by the projectile
 * template's type in the battle config. It then freezes the snake until dizzyTicks later and
 * schedules a FreezeActionTO for that end tick. The six fields are the whole state and are
 * serialized as fields 100 to 105 with two-byte tags.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using protobuf;
using snake.gameconfig;
using common;

namespace snake.model.action
{
    public class ScheduledProjectileSnakeDamageTO : ScheduledActionTO, IMessage<ScheduledProjectileSnakeDamageTO>
	{
		public int targetSnakeId;
		public int damage;
		public string projectileTemplateId;
		public int dizzyTicks;
		public int fromMappedPlayerId;
		public int damageRadius;
		
		
		public ScheduledProjectileSnakeDamageTO()
		{
		}
		
		public ScheduledProjectileSnakeDamageTO(ScheduledProjectileSnakeDamageTO other) : this()
		{
			targetSnakeId = other.targetSnakeId;
			damage = other.damage;
			projectileTemplateId = other.projectileTemplateId;
			dizzyTicks = other.dizzyTicks;
			fromMappedPlayerId = other.fromMappedPlayerId;
			damageRadius = other.damageRadius;
		}
		
		/// <summary>
		/// If the snake is not found, neither damage nor dizziness is applied. The result is -1
		/// either way. That is the value TickPeriodicEffectActionTO returns once its effect ends,
		/// while it returns the next tick number to keep running.
		/// </summary>
		public override int Apply(BattleProcessContext battleProcessContext)
		{
			var snake = battleProcessContext.LookupSnakeById(targetSnakeId);
			if (snake == null) {
				return -1;
			}
			
			ApplyProjectileDamage(battleProcessContext, snake);
			ApplyDizzyEffect(battleProcessContext);
			
			return -1;
		}
		
		/// <summary>
		/// Does nothing when the config has no projectile with projectileTemplateId.
		/// </summary>
		private void ApplyProjectileDamage(BattleProcessContext battleProcessContext, SnakeTO targetSnake)
		{
			var projectileTemplate = battleProcessContext.repositoryFactory.battleConfigHandler.config.ProjectileById(projectileTemplateId);
			if (projectileTemplate == null) {
				return;
			}
			
			// AREA and SPLASH hit every hero inside damageRadius around the snake's position; only
			// NORMAL hits the snake leader alone. Any other type deals no damage.
			if (projectileTemplate.projectileType == ProjectileType.AREA) {
				var boundingCircle = new BoundingCircleTO(targetSnake.snakePosition, damageRadius);

				var collisionHandler = new AreaDamageCollisionHandler();
				// -1 fills the context's first argument, in the same way as on the splash path.
				var collisionContext = new AreaDamageCollisionContext(-1, damage, battleProcessContext);
				battleProcessContext.heroesCollisionRepository.ProcessCollisions<AreaDamageCollisionContext>(boundingCircle, collisionHandler, collisionContext);
			} else if (projectileTemplate.projectileType == ProjectileType.SPLASH) {
				var boundingCircle = new BoundingCircleTO(targetSnake.snakePosition, damageRadius);

				var collisionHandler = new SplashDamageCollisionHandler();
				// The splash context takes a projectile, so a temporary ProjectileTO is built at
				// the snake's position carrying this action's damage and radius.
				var projectile = new ProjectileTO()
				{
					position = targetSnake.snakePosition,
					damage = damage,
					damageRadius = damageRadius,
				};
				var collisionContext = new SplashDamageCollisionContext(-1, projectile, projectileTemplate, battleProcessContext);
				battleProcessContext.heroesCollisionRepository.ProcessCollisions<SplashDamageCollisionContext>(boundingCircle, collisionHandler, collisionContext);
			} else if (projectileTemplate.projectileType == ProjectileType.NORMAL) {
				var targetHero = targetSnake.GetSnakeLeader();
				// The event reports what DamageHero returns, not the requested damage.
				// fromMappedPlayerId is passed along with the damage.
				var realDamage = battleProcessContext.repositoryFactory.heroService.DamageHero(battleProcessContext, targetHero, damage, fromMappedPlayerId);

				// An exception while queuing the event is logged by its message and swallowed. The
				// hero damage already applied stays, and Apply goes on to the dizzy step.
				try {
					battleProcessContext.actionEvents.Enqueue(new DamageHeroesEvent(targetHero.heroId, realDamage));
				} catch (Exception e){ FPLogger.Info(e.Message); }
			}
		}
		
		/// <summary>
		/// Freezes the snake until tickNum + dizzyTicks and schedules a FreezeActionTO for that
		/// snake at the same end tick. Example: at tick 100 with dizzyTicks 30, both the freeze end
		/// and the scheduled action fall on tick 130.
		/// </summary>
		private void ApplyDizzyEffect(BattleProcessContext battleProcessContext)
		{
			var targetSnake = battleProcessContext.LookupSnakeById(targetSnakeId);
			
			var endDizzyObj = new FreezeActionTO();
			endDizzyObj.affectedSnakeId = targetSnakeId;
			
			var endTickNum = battleProcessContext.progress.tickNum + dizzyTicks;
			FreezeActionTO.FreezeSnake(battleProcessContext, targetSnake, endTickNum);
			
			battleProcessContext.repositoryFactory.battleModelHelper.ScheduleActionInProgress(battleProcessContext.progress, endTickNum, endDizzyObj);
			
			// The effect length is in milliseconds. For example, 30 ticks at a tickIntervalMs of
			// 50 gives 1500. One freeze effect is queued per hero of the snake, at that hero's
			// position.
			var dizzyDuration = dizzyTicks * battleProcessContext.tickConstants.tickIntervalMs;
			foreach (HeroTO hero in targetSnake.heroes) {
				battleProcessContext.actionEvents.Enqueue(new VFXPlayEvent("freeze-vfx", hero.position, null, dizzyDuration, hero.heroId, false));
			}
		}

        public ScheduledProjectileSnakeDamageTO Clone() {
          return new ScheduledProjectileSnakeDamageTO(this);
        }

        public override object CloneMessage() {
          return new ScheduledProjectileSnakeDamageTO(this);
        }

        public override bool Equals(object other) {
          return Equals(other as ScheduledProjectileSnakeDamageTO);
        }
        /// <summary>
        /// Compares the six fields in turn and stops at the first difference.
        /// </summary>
        public bool Equals(ScheduledProjectileSnakeDamageTO other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (targetSnakeId != other.targetSnakeId) return false;
          if (damage != other.damage) return false;
          if (!Comparator.Equals(projectileTemplateId, other.projectileTemplateId)) return false;
          if (dizzyTicks != other.dizzyTicks) return false;
          if (fromMappedPlayerId != other.fromMappedPlayerId) return false;
          if (damageRadius != other.damageRadius) return false;
          return true;
        }

        /// <summary>
        /// Only non-default fields are mixed in, so an instance with every field at its default
        /// hashes to 1.
        /// </summary>
        public override int GetHashCode() {
          int hash = 1;
          if (targetSnakeId != 0) {
            hash ^= targetSnakeId.GetHashCode();
          }
          if (damage != 0) {
            hash ^= damage.GetHashCode();
          }
          if (projectileTemplateId != null && projectileTemplateId.Length != 0) {
            hash ^= projectileTemplateId.GetHashCode();
          }
          if (dizzyTicks != 0) {
            hash ^= dizzyTicks.GetHashCode();
          }
          if (fromMappedPlayerId != 0) {
            hash ^= fromMappedPlayerId.GetHashCode();
          }
          if (damageRadius != 0) {
            hash ^= damageRadius.GetHashCode();
          }
          return hash;
        }

        /// <summary>
        /// Each tag is the two-byte varint of the field number times 8 plus the wire type. 160, 6
        /// decodes to 800, which is field 100 as a varint. 178, 6 is 818, field 102
        /// length-delimited. The pairs starting 168, 184, 192 and 200 are fields 101, 103, 104 and
        /// 105 as varints. The string is written whenever it is non-null, even when empty.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output) {
          if (targetSnakeId != 0) {
            output.WriteRawTag(160, 6);
            output.WriteInt32(targetSnakeId);
          }
          if (damage != 0) {
            output.WriteRawTag(168, 6);
            output.WriteInt32(damage);
          }
          if (projectileTemplateId != null) {
            output.WriteRawTag(178, 6);
            output.WriteString(projectileTemplateId);
          }
          if (dizzyTicks != 0) {
            output.WriteRawTag(184, 6);
            output.WriteInt32(dizzyTicks);
          }
          if (fromMappedPlayerId != 0) {
            output.WriteRawTag(192, 6);
            output.WriteInt32(fromMappedPlayerId);
          }
          if (damageRadius != 0) {
            output.WriteRawTag(200, 6);
            output.WriteInt32(damageRadius);
          }
        }

        /// <summary>
        /// The 2 per field counts the two-byte tag. The conditions match WriteSubMessageTo, so the
        /// size agrees with the bytes written.
        /// </summary>
        public override int CalculateSubMessageSize() {
          int size = 0;
          if (targetSnakeId != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(targetSnakeId);
          }
          if (damage != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(damage);
          }
          if (projectileTemplateId != null) {
            size += 2 + CodedOutputStream.ComputeStringSize(projectileTemplateId);
          }
          if (dizzyTicks != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(dizzyTicks);
          }
          if (fromMappedPlayerId != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(fromMappedPlayerId);
          }
          if (damageRadius != 0) {
            size += 2 + CodedOutputStream.ComputeInt32Size(damageRadius);
          }
          return size;
        }

        /// <summary>
        /// Overwrites all six fields, zeros and null included.
        /// </summary>
        public void MergeFrom(ScheduledProjectileSnakeDamageTO other) {
          if (other == null) {
            return;
          }
          targetSnakeId = other.targetSnakeId;
          damage = other.damage;
          projectileTemplateId = other.projectileTemplateId;
          dizzyTicks = other.dizzyTicks;
          fromMappedPlayerId = other.fromMappedPlayerId;
          damageRadius = other.damageRadius;
        }

        /// <summary>
        /// Field numbers 100 to 105 match the tags written above. Any other field is skipped.
        /// </summary>
        public override void ReadFrom(CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          int fieldNumber = pb::WireFormat.GetTagFieldNumber(tag);
          if(fieldNumber == 100) {
            targetSnakeId = input.ReadInt32();
            continue;
          }
          if(fieldNumber == 101) {
            damage = input.ReadInt32();
            continue;
          }
          if(fieldNumber == 102) {
            projectileTemplateId = input.ReadString();
            continue;
          }
          if(fieldNumber == 103) {
            dizzyTicks = input.ReadInt32();
            continue;
          }
          if(fieldNumber == 104) {
            fromMappedPlayerId = input.ReadInt32();
            continue;
          }
          if(fieldNumber == 105) {
            damageRadius = input.ReadInt32();
            continue;
          }
            input.SkipLastField();
          }
        }
    }
}
