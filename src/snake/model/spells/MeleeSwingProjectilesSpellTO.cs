/*
 * Fires a melee swing as a series of projectiles, one swing step per scheduled tick, fanned across
 * the configured swing angle. UpdateSpell triggers ShootProjectiles on the first tick and whenever
 * the tick counter reaches nextSwingTicks. ShootProjectiles computes the angle for the current
 * index and splits the hero's attack power across the projectile count. It spawns one projectile,
 * or a mirrored pair for side attackers, just outside the hero, and queues shoot events. It then
 * schedules the next swing and advances the index. The schedule and the index are the only
 * per-instance state, and they are serialized under fields 100 and 101.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig;
using snake.gameconfig.spells;
using pb = global::Google.Protobuf;

namespace snake.model.spells {
  public class MeleeSwingProjectilesSpellTO : SpellTO, pb::IMessage<MeleeSwingProjectilesSpellTO> {
    public MeleeSwingProjectilesSpellTO() {
    }

    public MeleeSwingProjectilesSpellTO(MeleeSwingProjectilesSpellTO other) : this() {
      remainingTicks = other.remainingTicks;
      templateId = other.templateId;
      mappedOwnerPlayerId = other.mappedOwnerPlayerId;
      spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
      spellCasterHeroId = other.spellCasterHeroId;
      spellCasterSnakeId = other.spellCasterSnakeId;
      spellTriggeredAtTick = other.spellTriggeredAtTick;
      spellLevel = other.spellLevel;
      nextSwingTicks = other.nextSwingTicks;
      currentProjectileIndex = other.currentProjectileIndex;
    }

    /// <summary>
    /// Returns when the template is missing or is not a melee swing template.
    /// </summary>
    protected override void UpdateSpell(BattleProcessContext context) {
      GameConfig gameConfig = context.GetBattleConfigHandler().config;
      MeleeSwingProjectilesSpellTemplate spellTemplate = gameConfig.GetSpellTemplate(this.templateId) as MeleeSwingProjectilesSpellTemplate;
      if (spellTemplate == null)
        return;

      SpellStats spellStats = context.GetBattleConfigHandler().config.GetSpellStats(templateId, spellLevel);
      // The first condition catches the first tick, while remainingTicks still equals the
      // duration; the second catches each later swing that ShootProjectiles scheduled.
      if (remainingTicks == spellTemplate.GetDuration(spellStats) || nextSwingTicks == context.progress.tickNum) {
        ShootProjectiles(context, spellTemplate);
      }
    }

    /// <summary>
    /// Any failed lookup returns before the scheduling block, leaving nextSwingTicks unchanged, so
    /// no further swing is scheduled from here.
    /// </summary>
    private void ShootProjectiles(BattleProcessContext context, MeleeSwingProjectilesSpellTemplate spellTemplate) {
      GameConfig gameConfig = context.GetBattleConfigHandler().config;
      HeroTO hero = context.LookupHeroById(spellCasterHeroId);
      if (hero == null) {
        return;
      }
      HeroTemplate heroTemplate = context.GetBattleConfigHandler().config.HeroById(hero.templateId);
      if (heroTemplate == null) {
        return;
      }
      ProjectileTemplate projectileTemplate = gameConfig.ProjectileById(spellTemplate.projectileTemplateId);
      if (projectileTemplate == null) {
        return;
      }

      // The angle sweeps from one edge of the swing toward the other. For example, with swingAngle
      // 90, projectileAngleGap 30 and clockwise, indices 0, 1 and 2 give 45, 15 and -15;
      // counter-clockwise gives -45, -15 and 15.
      int angle = 0;
      if (spellTemplate.clockwise) {
        angle = spellTemplate.swingAngle / 2 - currentProjectileIndex * spellTemplate.projectileAngleGap;
      }
      else {
        angle = -(spellTemplate.swingAngle / 2) + currentProjectileIndex * spellTemplate.projectileAngleGap;
      }

      // Integer division: 90 / 30 gives 3 projectiles, while a gap larger than the angle gives 0.
      int totalProjectileCount = spellTemplate.swingAngle / spellTemplate.projectileAngleGap;
      int damage = context.repositoryFactory.heroService.GetHeroAttackPower(hero);
      // Damage is shared across the swing and floored at 1 per projectile. For example, attack
      // power 100 over 3 projectiles gives 33 each; the inner Max guards the division when the
      // count is 0.
      int projectileDamage = Math.Max(1, damage / Math.Max(1, totalProjectileCount));

      // Side attackers fire two projectiles, one from each flank; front attackers fire one. Any
      // other attack angle spawns nothing but still advances the schedule below.
      if (heroTemplate.attackAngle == AttackAngle.SIDES) {
        LongPosition normalHeroFrontDirection;
        LongPosition normalHeroBackDirection;
        CalculateSidesNormalDirection(context.repositoryFactory.directionService, hero.direction, out normalHeroFrontDirection, out normalHeroBackDirection);
        LongPosition normalizedFrontDirection = normalHeroFrontDirection.Rotate(angle).Normalize();
        // The back projectile is rotated by the negated angle, so the two sides sweep as mirror
        // images of each other.
        LongPosition normalizedBackDirection = normalHeroBackDirection.Rotate(-angle).Normalize();

        // Each projectile spawns at an offset along its own direction, so it starts beside the
        // hero rather than on its centre.
        LongPosition frontPosition = GetProjectilePositionOffset(context, normalizedFrontDirection, projectileTemplate);
        LongPosition backPosition = GetProjectilePositionOffset(context, normalizedBackDirection, projectileTemplate);

        LongPosition fpos = hero.position + frontPosition;
        LongPosition bpos = hero.position + backPosition;

        ProjectileTO frontProjectile = context.repositoryFactory.projectileService.AddProjectile(context.progress, projectileTemplate, hero, fpos, normalizedFrontDirection, projectileDamage);
        ProjectileTO backProjectile = context.repositoryFactory.projectileService.AddProjectile(context.progress, projectileTemplate, hero, bpos, normalizedBackDirection, projectileDamage);

        context.actionEvents.Enqueue(new ShootProjectileEvent(frontProjectile.projectileId, false));
        context.actionEvents.Enqueue(new ShootProjectileEvent(backProjectile.projectileId, false));
      }
      else if (heroTemplate.attackAngle == AttackAngle.FRONT_180) {
        // The hero's facing direction, rotated by the swing angle, gives the single projectile's
        // direction.
        LongPosition normalHeroDirection = context.repositoryFactory.directionService.ConvertDirectionToPosition(hero.direction);
        LongPosition normalizedDirection = normalHeroDirection.Rotate(angle).Normalize();
        LongPosition heroDirectionOffset = GetProjectilePositionOffset(context, normalizedDirection, projectileTemplate);
        LongPosition pos = hero.position + heroDirectionOffset;
        ProjectileTO projectile = context.repositoryFactory.projectileService.AddProjectile(context.progress, projectileTemplate, hero, pos, normalizedDirection, projectileDamage);

        context.actionEvents.Enqueue(new ShootProjectileEvent(projectile.projectileId, false));
      }

      // With no projectiles per swing, nextSwingTicks is set to -1 instead of scheduling another
      // swing, and the index is not advanced.
      if (totalProjectileCount <= 0) {
        nextSwingTicks = -1;
      }
      else {
        SpellStats spellStats = context.GetBattleConfigHandler().config.GetSpellStats(templateId, spellLevel);
        // Spreads the swings evenly over the spell duration; for example, a duration of 30 ticks
        // over 3 projectiles gives a swing every 10 ticks.
        int durationPerSingleProjectile = spellTemplate.GetDuration(spellStats) / totalProjectileCount;
        nextSwingTicks = context.progress.tickNum + durationPerSingleProjectile;
        currentProjectileIndex ++;
      }
    }

    /// <summary>
    /// The offset length comes from the projectile's dimensions after correction for its direction.
    /// </summary>
    private LongPosition GetProjectilePositionOffset(BattleProcessContext context, LongPosition normalizeDirection, ProjectileTemplate projectileTemplate) {
      LongPosition dimensions = context.repositoryFactory.projectileService.GetProjectileDirectionCorrectedDimensions(normalizeDirection, projectileTemplate);
      // The average of the corrected width and height scales the direction, then the result is
      // divided by 2000L. For example, dimensions 400 by 200 give an offsetAmount of 300, so the
      // offset is the direction times 300 / 2000.
      long offsetAmount = (dimensions.x + dimensions.y) / 2;
      LongPosition offset = normalizeDirection * offsetAmount / 2000L;
      return offset;
    }

    /// <summary>
    /// Picks the two directions perpendicular to the hero's facing: East or West facing gives North
    /// and South, while North and every other value give East and West.
    /// </summary>
    private void CalculateSidesNormalDirection(DirectionService directionService, Direction heroFacingDirection, out LongPosition sideA, out LongPosition sideB) {
      switch(heroFacingDirection) {
        case Direction.East:
        case Direction.West:
          sideA = directionService.ConvertDirectionToPosition(Direction.North);
          sideB = directionService.ConvertDirectionToPosition(Direction.South);
          break;
        case Direction.North:
        default:
          sideA = directionService.ConvertDirectionToPosition(Direction.East);
          sideB = directionService.ConvertDirectionToPosition(Direction.West);
          break;
      }
    }  

    protected override void EndSpell(BattleProcessContext context) {
      
    }

    /// <summary>
    /// Returning true removes this spell when its owner dies, unlike the other spells that return
    /// false.
    /// </summary>
    public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context) {
      return true;
    }

    public MeleeSwingProjectilesSpellTO Clone() {
      return new MeleeSwingProjectilesSpellTO (this);
    }
      
    public override object CloneMessage() {
      return new MeleeSwingProjectilesSpellTO (this);
    }
      
    public override bool Equals(object other) {
      return Equals(other as MeleeSwingProjectilesSpellTO);
    }

    /// <summary>
    /// Compares the shared spell fields, then nextSwingTicks and currentProjectileIndex.
    /// </summary>
    public bool Equals(MeleeSwingProjectilesSpellTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (remainingTicks != other.remainingTicks) {
        return false;
      }
      if (!protobuf.Comparator.Equals(templateId, other.templateId)) {
        return false;
      }
      if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) {
        return false;
      }
      if (!protobuf.Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) {
        return false;
      }
      if (spellCasterHeroId != other.spellCasterHeroId) {
        return false;
      }
      if (spellCasterSnakeId != other.spellCasterSnakeId) {
        return false;
      }
      if (spellTriggeredAtTick != other.spellTriggeredAtTick) {
        return false;
      }
      if (spellLevel != other.spellLevel) {
        return false;
      }
      if (nextSwingTicks != other.nextSwingTicks) {
        return false;
      }
      if (currentProjectileIndex != other.currentProjectileIndex) {
        return false;
      }
      return true;
    }
      
    /// <summary>
    /// XOR of the non-default fields, starting from 1, consistent with Equals.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (remainingTicks != 0) {
        hash ^= remainingTicks.GetHashCode();
      }
      if (templateId != null && templateId.Length != 0) {
        hash ^= templateId.GetHashCode();
      }
      if (mappedOwnerPlayerId != 0) {
        hash ^= mappedOwnerPlayerId.GetHashCode();
      }
      if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) {
        hash ^= spellCasterHeroTemplateId.GetHashCode();
      }
      if (spellCasterHeroId != 0) {
        hash ^= spellCasterHeroId.GetHashCode();
      }
      if (spellCasterSnakeId != 0) {
        hash ^= spellCasterSnakeId.GetHashCode();
      }
      if (spellTriggeredAtTick != 0) {
        hash ^= spellTriggeredAtTick.GetHashCode();
      }
      if (spellLevel != 0) {
        hash ^= spellLevel.GetHashCode();
      }
      if (nextSwingTicks != 0) {
        hash ^= nextSwingTicks.GetHashCode();
      }
      if (currentProjectileIndex != 0) {
        hash ^= currentProjectileIndex.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Tick on which the next swing fires, or -1 once no more swings are scheduled.
    /// </summary>
    public int nextSwingTicks;
    /// <summary>
    /// Index of the next projectile within the swing; it is used to compute the swing angle and
    /// grows by one per swing.
    /// </summary>
    public int currentProjectileIndex;
    /// <summary>
    /// The subtype fields are written as varints under 100 and 101, and only when non-zero.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (nextSwingTicks != 0) {
        output.WriteTag(100, pb::WireFormat.WireType.Varint);
        output.WriteInt32(nextSwingTicks);
      }
      if (currentProjectileIndex != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(currentProjectileIndex);
      }
    }
    
    /// <summary>
    /// Must stay in step with WriteSubMessageTo, covering the same fields under the same
    /// conditions.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (nextSwingTicks != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeInt32Size(nextSwingTicks);
      }
      if (currentProjectileIndex != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(currentProjectileIndex);
      }
      return size;
    }

    /// <summary>
    /// Overwrites all ten fields from other, zeros included; a null other is ignored.
    /// </summary>
    public void MergeFrom(MeleeSwingProjectilesSpellTO other) {
      if (other == null) {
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
      nextSwingTicks = other.nextSwingTicks;
      currentProjectileIndex = other.currentProjectileIndex;
    }

    /// <summary>
    /// Cases 100 and 101 restore the swing schedule and index; unknown field numbers are skipped.
    /// </summary>
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            remainingTicks = input.ReadInt32();
            break;
          }
          case 2: {
            templateId = input.ReadString();
            break;
          }
          case 3: {
            mappedOwnerPlayerId = input.ReadInt32();
            break;
          }
          case 5: {
            spellCasterHeroTemplateId = input.ReadString();
            break;
          }
          case 6: {
            spellCasterHeroId = input.ReadInt32();
            break;
          }
          case 7: {
            spellCasterSnakeId = input.ReadInt32();
            break;
          }
          case 8: {
            spellTriggeredAtTick = input.ReadInt32();
            break;
          }
          case 9: {
            spellLevel = input.ReadInt32();
            break;
          }
          case 100: {
            nextSwingTicks = input.ReadInt32();
            break;
          }
          case 101: {
            currentProjectileIndex = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
