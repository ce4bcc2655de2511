/*
 * Implements a repeating shot spell that fires one projectile from the caster hero each time the
 * stored tick is reached, then schedules the next shot attackIntervalTicks later. Shots cycle
 * through configured sine/cosine rotation pairs, turning the base direction by the next pair each
 * time. The base direction points toward aimPosition, or along the hero's facing when there is no
 * aim. lastShotTick and lastShotIndex carry the schedule and cycle position between updates and
 * are serialized with the spell. The other members copy, compare, hash and (de)serialize the
 * fields in protobuf wire format.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model.action;

namespace snake.model.spells
{
	public class GatlingShotSpellTO : SpellTO, IMessage<GatlingShotSpellTO>, IMessage, IEquatable<GatlingShotSpellTO>, IDeepCloneable<GatlingShotSpellTO>
	{
	    /// <summary>
	    /// Holds the earliest tick at which the next shot may fire, whatever its name suggests. It
	    /// starts at 0, so the first update fires. Protobuf field 100.
	    /// </summary>
	    public int lastShotTick;

	    /// <summary>
	    /// Position of the next shot in the angle lists. It may equal the list length between
	    /// updates, because wrapping happens just before use. Protobuf field 101.
	    /// </summary>
	    public int lastShotIndex;

		/// <summary>
		/// Target point for shots; null means shots follow the hero's facing. Protobuf field 102.
		/// </summary>
		public LongPosition aimPosition;

		public GatlingShotSpellTO()
		{
		}

		public GatlingShotSpellTO(GatlingShotSpellTO other) : this()
		{
			remainingTicks = other.remainingTicks;
			templateId = other.templateId;
			mappedOwnerPlayerId = other.mappedOwnerPlayerId;
			spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
			spellCasterHeroId = other.spellCasterHeroId;
			spellCasterSnakeId = other.spellCasterSnakeId;
			spellTriggeredAtTick = other.spellTriggeredAtTick;
			spellLevel = other.spellLevel;
			lastShotTick = other.lastShotTick;
			lastShotIndex = other.lastShotIndex;
			aimPosition = ((other.aimPosition == null) ? null : protobuf.Cloner.Clone<LongPosition>(other.aimPosition));
		}

		/// <summary>
		/// Fires at most one projectile per update, and only once tickNum has reached lastShotTick.
		/// A missing template or caster hero skips the update without moving the schedule.
		/// </summary>
		protected override void UpdateSpell(BattleProcessContext context)
		{
			var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as GatlingShotSpellTemplate;
			if (spellTemplate == null)
			{
				return;
			}
		    if (this.lastShotTick > context.progress.tickNum)
		    {
		        return;
		    }

		    var spellOwnerHero = context.LookupHeroById(this.spellCasterHeroId);
		    if (spellOwnerHero == null)
		    {
		        return;
		    }

		    // With attackIntervalTicks 3, a shot at tick 10 allows the next shot at tick 13.
		    this.lastShotTick = context.progress.tickNum + spellTemplate.attackIntervalTicks; 

                // Wraps before indexing, so with 3 angles the shots use indices 0, 1, 2, 0, and so
                // on. The same index reads magicCosAngles, so that list must be at least as long
                // as magicSinAngles.
                if (lastShotIndex >= spellTemplate.magicSinAngles.Count)
                {
                    this.lastShotIndex = 0;
                }
                this.ShootProjectile(context, spellOwnerHero, spellTemplate, spellTemplate.magicSinAngles[lastShotIndex], spellTemplate.magicCosAngles[lastShotIndex]);
                this.lastShotIndex++;
		}

		protected override void EndSpell(BattleProcessContext context)
		{
		}

		/// <summary>
		/// Builds a unit direction, rotates it by the sine/cosine pair and normalizes again, then
		/// spawns a projectile at the hero's position and tells clients about it.
		/// </summary>
		private void ShootProjectile(BattleProcessContext context, HeroTO spellOwnerHero, GatlingShotSpellTemplate template, int sin, int cos)
		{
            LongPosition shotDirection;
		    if (this.aimPosition == null)
		    {
		        shotDirection = context.repositoryFactory.directionService
		            .ConvertDirectionToPosition(spellOwnerHero.direction)
		            .Clone()
		            .Normalize();
		    }
		    else
		    {
                // Points from the hero toward the aim point, so each shot re-aims from the hero's
                // current position.
                shotDirection = (this.aimPosition - spellOwnerHero.position)
                    .Clone()
                    .Normalize();
		    }


            // The sin and cos are integers from config passed to Rotate as they are;
            // LongPosition.Rotate defines their scale.
            shotDirection = shotDirection.Rotate(sin, cos).Normalize();
            
		    var projectile = context.repositoryFactory.battleConfigHandler.config.ProjectileById(template.projectileId);
            // Damage comes from stats for the caster hero's current spellLevel, not from this
            // spell's stored spellLevel.
            var spellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(template.id, spellOwnerHero.spellLevel) as GatlingShotSpellStats;
		    // The projectile is owned by the caster hero and starts at its position; the returned
		    // projectile supplies the id for the client event.
		    var projectileForClient = context.repositoryFactory.projectileService.AddProjectile(
		        context.progress, 
                projectile, 
                spellOwnerHero, 
                spellOwnerHero.position, 
                shotDirection,
                spellStats.damage
            );

		    var shootProjectileEvent = new ShootProjectileEvent(projectileForClient.projectileId, true);
            context.actionEvents.Enqueue(shootProjectileEvent);
		}

		/// <summary>
		/// Returning false keeps the spell running after its owner is killed, though no shot fires
		/// on an update where the caster hero cannot be found.
		/// </summary>
		public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
		{
			return false;
		}

		public GatlingShotSpellTO Clone()
		{
			return new GatlingShotSpellTO(this);
		}

        public override object CloneMessage()
        {
            return new GatlingShotSpellTO(this);
        }

		public override bool Equals(object other)
		{
			return Equals(other as GatlingShotSpellTO);
		}

		/// <summary>
		/// Compares every serialized field, including the shot schedule and cycle index.
		/// </summary>
		public bool Equals(GatlingShotSpellTO other)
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
			if (lastShotTick != other.lastShotTick)
			{
				return false;
			}
			if (lastShotIndex != other.lastShotIndex)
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
		/// XORs the hashes of non-default fields into a seed of 1.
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
			if (lastShotTick != 0)
			{
				hash ^= lastShotTick.GetHashCode();
			}
			if (lastShotIndex != 0)
			{
				hash ^= lastShotIndex.GetHashCode();
			}
			if (this.aimPosition != null)
			{
				hash ^= aimPosition.GetHashCode();
			}
			return hash;
		}

		/// <summary>
		/// The raw bytes are the protobuf varint tags for fields 100 and 101 with varint wire type,
		/// and for field 102 with length-delimited wire type. Zero and null values are not written,
		/// matching the defaults ReadFrom leaves.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output)
		{
		    if (lastShotTick != 0)
		    {
		        output.WriteRawTag(160, 6);
		        output.WriteInt32(lastShotTick);
		    }
		    if (lastShotIndex != 0)
		    {
		        output.WriteRawTag(168, 6);
		        output.WriteInt32(lastShotIndex);
		    }
		    if (this.aimPosition != null)
			{
				output.WriteRawTag(178, 6);
				output.WriteMessage(aimPosition);
			}
		}

		/// <summary>
		/// Mirrors WriteSubMessageTo: each present field costs a 2-byte tag plus its encoded value.
		/// </summary>
		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (lastShotTick != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(lastShotTick);
			}
			if (lastShotIndex != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(lastShotIndex);
			}
			if (this.aimPosition != null)
			{
				size += 2 + CodedOutputStream.ComputeMessageSize(aimPosition);
			}
			return size;
		}

		/// <summary>
		/// Overwrites all scalars and strings, even with default values, and merges aimPosition
		/// when other has one.
		/// </summary>
		public void MergeFrom(GatlingShotSpellTO other)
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
			lastShotTick = other.lastShotTick;
			lastShotIndex = other.lastShotIndex;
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
		/// Field numbers 100 to 102 belong to this type; unknown numbers, including 4, are skipped.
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
					case 100:
					{
						lastShotTick = input.ReadInt32();
						break;
					}
					case 101:
					{
						lastShotIndex = input.ReadInt32();
						break;
					}
					case 102:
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
