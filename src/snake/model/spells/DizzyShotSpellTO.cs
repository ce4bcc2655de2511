/*
 * Implements a one-shot area spell that, on the tick its duration starts, searches a circle for
 * heroes and towers and schedules a delayed effect on each enemy found. UpdateSpell checks that
 * the configured template, stats and projectile exist. ShootDizzy then centres a circle on
 * aimPosition, or on the caster hero with reduced damage, and passes this object to the hero
 * collision repository, which calls back ApplyFoundItem for found items. An enemy hero leads to
 * scheduled snake damage for every hero of its snake, and a tower gets a scheduled freeze. The
 * other members copy, compare, hash and (de)serialize the spell's fields in protobuf wire format.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model.action;
using common;

namespace snake.model.spells
{
	/// <summary>
	/// Serves both as the spell state and as the quadtree callback for its own collision query; the
	/// reduceDamage field carries the aim choice from ShootDizzy to the damage step.
	/// </summary>
	public class DizzyShotSpellTO : SpellTO, NGQuadTreeItemHandler<CollidableContext>, IMessage<DizzyShotSpellTO>, IMessage, IEquatable<DizzyShotSpellTO>, IDeepCloneable<DizzyShotSpellTO>
	{
		/// <summary>
		/// Set to true only by ShootDizzy when aimPosition is null, and read by
		/// ApplyProjectileDamage. It is not copied by the copy constructor or MergeFrom, nor
		/// compared, hashed or serialized, so it only affects the instance that ran ShootDizzy.
		/// </summary>
		private bool reduceDamage;

		/// <summary>
		/// Centre of the affected circle; null means the circle is centred on the caster hero.
		/// Written and read as protobuf field 101.
		/// </summary>
		public LongPosition aimPosition;

		public DizzyShotSpellTO()
		{
		}

		/// <summary>
		/// Copies all serialized fields. aimPosition is deep-cloned so the copy can change without
		/// touching the source, while strings are shared because they are immutable.
		/// </summary>
		public DizzyShotSpellTO(DizzyShotSpellTO other) : this()
		{
			remainingTicks = other.remainingTicks;
			templateId = other.templateId;
			mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			spellCasterHeroId = other.spellCasterHeroId;
			spellCasterSnakeId = other.spellCasterSnakeId;
			spellTriggeredAtTick = other.spellTriggeredAtTick;
			spellLevel = other.spellLevel;
			aimPosition = ((other.aimPosition == null) ? null : protobuf.Cloner.Clone<LongPosition>(other.aimPosition));
		}

		/// <summary>
		/// Every config lookup must succeed or nothing happens this tick. The projectile is fetched
		/// here only as a presence check, so a spell whose projectile is missing from config never
		/// fires.
		/// </summary>
		protected override void UpdateSpell(BattleProcessContext context)
		{
		    var template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as DizzyShotSpellTemplate;
            if (template == null)
            {
                return;
            }

            var stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as DizzyShotSpellStats;
            if (stats == null)
            {
                return;
            }

            var projectile = context.repositoryFactory.battleConfigHandler.config.ProjectileById(template.projectileId);
            if (projectile == null)
            {
                return;
            }

            var spellDuration = template.GetDuration(stats);
            // Fires only on the update where remainingTicks still equals the full configured
            // duration: with a duration of 30 the shot happens when remainingTicks is 30, and
            // later updates do nothing.
            if (remainingTicks == spellDuration)
            {
                ShootDizzy(context, template);
            }
		}

		/// <summary>
		/// Builds the query circle and runs the collision search; hits are handled in
		/// ApplyFoundItem, which receives the same CollidableContext built from the caster snake.
		/// </summary>
		private void ShootDizzy(BattleProcessContext context, DizzyShotSpellTemplate spellTemplate)
		{
		    var spellCasterSnake = context.LookupSnakeById(spellCasterSnakeId);
            var spellCasterHero = context.LookupHeroById(spellCasterHeroId);

            var collidableContext = new CollidableContext(spellCasterSnake, context);

            // The radius is half the larger side of the configured area, e.g. width 300 and height
            // 200 give radius 150.
            var affectRadius = Math.Max(spellTemplate.affectAreaWidth, spellTemplate.affectAreaHeight) / 2;
            var enemyPosition = this.aimPosition != null ? this.aimPosition : spellCasterHero.position;

            // Without an aim the circle is centred on the caster hero and reduceDamage is turned
            // on, so every hero hit from this cast deals reduced damage.
            if (this.aimPosition != null)
            {
                enemyPosition = this.aimPosition;
            }
            else
            {
                this.reduceDamage = true;
                enemyPosition = spellCasterHero.position;
            }

            var detectCollisionBox = new BoundingCircleTO(enemyPosition, affectRadius);

            // This object is passed as the handler, so the repository calls ApplyFoundItem for the
            // items it finds in detectCollisionBox.
            context.heroesCollisionRepository.ProcessCollisions(
                detectCollisionBox, 
                this, 
                collidableContext
            );
		}

        /// <summary>
        /// Reads the template and projectile from config again for each found item and returns
        /// false if either is missing. An enemy hero is damaged and false is returned; allied
        /// heroes, towers and any other items return true.
        /// </summary>
        public bool ApplyFoundItem(CollidableContext collidableContext, NGQuadTreeItem item)
        {
            var template = collidableContext.context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as DizzyShotSpellTemplate;
            if (template == null)
            {
                return false;
            }

            var stats = collidableContext.context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as DizzyShotSpellStats;
            if (template == null)
            {
                return false;
            }

            var projectile = collidableContext.context.repositoryFactory.battleConfigHandler.config.ProjectileById(template.projectileId);
            if (projectile == null)
            {
                return false;
            }

            // Team membership is checked against the caster snake's player, not the caster hero's,
            // and allied heroes are skipped.
            if (item is HeroNGCollidable)
            {
                var heroCollidable = item as HeroNGCollidable;
                if (heroCollidable == null)
                {
                    return true;
                }

                var targetHero = heroCollidable.GetHeroTO();

                var modelHelper = collidableContext.context.repositoryFactory.battleModelHelper;
                var areOnSameTeam = modelHelper.ArePlayersOnSameTeam(
                    collidableContext.context.progress.teams, 
                    targetHero.mappedPlayerId,
                    collidableContext.snake.mappedPlayerId
                );
                
                if (areOnSameTeam)
                {
                    return true;
                }

                // A single hit hero causes damage to its whole snake; see
                // ApplyProjectileDamageOnHeroes.
                this.ApplyProjectileDamageOnHeroes(collidableContext.context, collidableContext.tickConstants, template, stats, projectile, targetHero);
                return false;
            }
            

            // Towers are frozen rather than damaged, using the tower's HeroTO taken from the
            // collidable.
            if (item is TowerNGCollidable)
            {
                var tower = (item as TowerNGCollidable).GetHeroTO(collidableContext.context);
                this.ApplyProjectileDamageOnTower(collidableContext.context, collidableContext.tickConstants, template, stats, projectile, tower);
            }

            return true;
        }

        /// <summary>
        /// Schedules a freeze on a tower after the projectile's flight time, which comes from the
        /// caster hero's distance to the tower. Nothing happens if either the tower or the caster
        /// hero is missing.
        /// </summary>
        private void ApplyProjectileDamageOnTower(
            BattleProcessContext context, 
            BattleTickConstants tickConstants,
            DizzyShotSpellTemplate spellTemplate,
            DizzyShotSpellStats spellStats,
            ProjectileTemplate projectile,
            HeroTO tower) {

            var spellCasterHero = context.LookupHeroById(this.spellCasterHeroId);
            var spellCasterShake = context.LookupSnakeById(this.spellCasterSnakeId);

            if (tower == null || spellCasterHero == null)
            {
                return;
            }

            // Does not depend on hero level
            var distance = LongPosition.Distance(tower.position, spellCasterHero.position);
            var projectileDuration = context.repositoryFactory.projectileService.GetProjectilesTicks(projectile, distance);
            // Flight time in milliseconds for the client event, e.g. 5 projectile ticks at a 50 ms
            // tick interval give 250 ms.
            var effectDurationMs = projectileDuration * tickConstants.tickIntervalMs;

            // Each tower hit enqueues its own cast event and projectile event, so a cast that hits
            // several targets emits several cast events.
            context.actionEvents.Enqueue(new HeroCastSpellEvent(spellTemplate.id, spellCasterShake));
            context.actionEvents.Enqueue(new ShootAccurateSpellProjectileEvent(spellCasterHero.heroId, tower.heroId, spellTemplate.projectileId, 0, effectDurationMs));

            // The freeze starts when the projectile lands and lasts ticksDizzy: at tick 100, with
            // 5 flight ticks and 40 dizzy ticks, the action runs at tick 105 with unfreezeTick
            // 145.
            var damageTick = context.progress.tickNum + projectileDuration;
            var dizzyTask = new FreezeTowerActionTO();
            dizzyTask.towerId = tower.heroId;
            dizzyTask.unfreezeTick = damageTick + spellStats.ticksDizzy;

            context.repositoryFactory.actionPoolRepository.AddScheduleAction(context.progress, dizzyTask, damageTick);
        }

        /// <summary>
        /// Fans a single hit out to every hero of the target's snake, each with its own projectile,
        /// events and scheduled damage, so a snake of 4 heroes gets 4 damage actions.
        /// </summary>
        private void ApplyProjectileDamageOnHeroes(
            BattleProcessContext context, 
            BattleTickConstants tickConstants,
            DizzyShotSpellTemplate spellTemplate,
            DizzyShotSpellStats spellStats,
            ProjectileTemplate projectile,
            HeroTO targetHero
        )
        {
            var targetSnake = context.LookupSnakeById(targetHero.belongsTOSnakeId);
            
            foreach (var hero in targetSnake.heroes)
            {
                ApplyProjectileDamage(context, tickConstants, spellTemplate, spellStats, projectile, hero);
            }
        }

		/// <summary>
		/// Damage is not applied now. It is scheduled on the action pool for the tick the
		/// projectile arrives, based on the distance from the caster hero's current position to the
		/// target hero.
		/// </summary>
		private void ApplyProjectileDamage(
			BattleProcessContext context, 
			BattleTickConstants tickConstants,
			DizzyShotSpellTemplate spellTemplate,
			DizzyShotSpellStats spellStats,
			ProjectileTemplate projectile,
			HeroTO targetHero
		)
		{
			var spellOwnerHero = context.LookupHeroById(this.spellCasterHeroId);
		    var spellOwnerSnake = context.LookupSnakeById(this.spellCasterSnakeId);

            // Does not depend on hero level
            var distance = LongPosition.Distance(targetHero.position, spellOwnerHero.position);
		    var projectilDuration = context.repositoryFactory.projectileService.GetProjectilesTicks(projectile, distance);
			var effectDurationMs = projectilDuration * tickConstants.tickIntervalMs;

			context.actionEvents.Enqueue(new HeroCastSpellEvent(spellTemplate.id, spellOwnerSnake));
			context.actionEvents.Enqueue(new ShootAccurateSpellProjectileEvent(spellOwnerHero.heroId, targetHero.heroId, spellTemplate.projectileId, 0, effectDurationMs));

			var damageTick = context.progress.tickNum + projectilDuration;
			
			var damageTask = new ScheduledProjectileSnakeDamageTO();
		    // Casts without an aim deal damage minus a third of it: for integer damage, 100
		    // becomes 100 - 33 = 67.
		    damageTask.damage = this.reduceDamage ? spellStats.damage - (spellStats.damage / 3) : spellStats.damage;
            damageTask.dizzyTicks = spellStats.ticksDizzy;
			damageTask.projectileTemplateId = projectile.id;
			damageTask.targetSnakeId = targetHero.belongsTOSnakeId;
			damageTask.fromMappedPlayerId = spellOwnerHero.mappedPlayerId;
			// The scheduled action also receives the dizzy duration from stats and the
			// projectile's damage radius from config.
			damageTask.damageRadius = projectile.damageRadius;
			
			context.repositoryFactory.actionPoolRepository.AddScheduleAction(context.progress, damageTask, damageTick);
		}

		/// <summary>
		/// The effect is fully scheduled at fire time, so there is nothing to undo when the spell
		/// ends.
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

		public DizzyShotSpellTO Clone()
		{
			return new DizzyShotSpellTO(this);
		}

        public override object CloneMessage()
        {
            return new DizzyShotSpellTO(this);
        }

		public override bool Equals(object other)
		{
			return Equals(other as DizzyShotSpellTO);
		}

		/// <summary>
		/// Compares every serialized field, with aimPosition compared through LongPosition's
		/// Equals.
		/// </summary>
		public bool Equals(DizzyShotSpellTO other)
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
			if (!Object.Equals(aimPosition, other.aimPosition))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// XORs the hashes of non-default fields into a seed of 1, so default-valued fields do not
		/// change the hash and equal objects hash the same.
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
			if (this.aimPosition != null)
			{
				hash ^= aimPosition.GetHashCode();
			}
			return hash;
		}

		/// <summary>
		/// Writes only this type's own field. The two raw bytes are the varint tag for field 101
		/// with length-delimited wire type, and nothing is written when aimPosition is null.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (this.aimPosition != null)
			{
				output.WriteRawTag(170, 6);
				output.WriteMessage(aimPosition);
			}
		}

		/// <summary>
		/// Must mirror WriteSubMessageTo: 2 bytes for the tag plus the length-prefixed message
		/// size.
		/// </summary>
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (this.aimPosition != null)
			{
				size += 2 + CodedOutputStream.ComputeMessageSize(aimPosition);
			}
			return size;
		}

		/// <summary>
		/// Overwrites every scalar and string, even with zero or empty values, and merges
		/// aimPosition into the existing or a fresh instance; a null aimPosition in other leaves
		/// this one as it is.
		/// </summary>
		public void MergeFrom(DizzyShotSpellTO other)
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
				if (this.aimPosition == null)
				{
					this.aimPosition = new LongPosition();
				}
				this.aimPosition.MergeFrom(other.aimPosition);
			}
		}

		/// <summary>
		/// Reads tags until the end of input (tag 0). Field numbers 1 to 3 and 5 to 9 fill base
		/// fields, 101 merges into aimPosition, and unknown numbers, including 4, are skipped.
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
						if (this.aimPosition == null)
						{
							this.aimPosition = new LongPosition();
						}
						input.ReadMessage(this.aimPosition);
						break;
					}
				}
			}
		}
	}
}
