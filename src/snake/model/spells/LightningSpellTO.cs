/*
 * Drives a lightning spell that strikes one primary target at a fixed interval for as long as the
 * target stays within range of the caster. On the first tick, UpdateSpell picks the target, unless
 * InitTargetHero already set one, and adds the cast area. It then schedules the first strike for
 * that same tick. Each strike hits the target, applies secondary damage through LightningHelper
 * and breaks attack-blocking obstacles on the line between caster and target. The spell ends early
 * by setting remainingTicks to 0, and EndSpell removes the cast area. The primary target id and
 * the next strike tick are serialized under fields 101 and 102.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig;
using snake.gameconfig.spells;
using common;
using pb = global::Google.Protobuf;

namespace snake.model.spells {
  public class LightningSpellTO : SpellTO, pb::IMessage<LightningSpellTO> {
    public LightningSpellTO() {
    }

    public LightningSpellTO(LightningSpellTO other) : this() {
      remainingTicks = other.remainingTicks;
      templateId = other.templateId;
      mappedOwnerPlayerId = other.mappedOwnerPlayerId;
      spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
      spellCasterHeroId = other.spellCasterHeroId;
      spellCasterSnakeId = other.spellCasterSnakeId;
      spellTriggeredAtTick = other.spellTriggeredAtTick;
      spellLevel = other.spellLevel;
      primaryTargetHeroId = other.primaryTargetHeroId;
      nextActiveTick = other.nextActiveTick;
    }

    /// <summary>
    /// Missing or mismatched template or stats make the tick a no-op.
    /// </summary>
    protected override void UpdateSpell(BattleProcessContext context) {
      LightningSpellTemplate template = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as LightningSpellTemplate;
      if (template == null) {
        return;
      }
      LightningSpellStats stats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as LightningSpellStats;
      if (stats == null) {
        return;
      }
      // If the caster hero can no longer be found, remainingTicks is zeroed so the spell winds
      // down instead of striking from a missing position.
      HeroTO spellOwnerHero = context.LookupHeroById(spellCasterHeroId);
      if (spellOwnerHero == null) {
        remainingTicks = 0;
        return;
      }

      // The area is treated as a circle whose radius is half the larger side; for example, a width
      // of 600 and a height of 400 give 600 / 2 = 300.
      int radius = Math.Max(template.affectAreaWidth, template.affectAreaHeight) / 2;
      if (remainingTicks == template.GetDuration(stats)) {
        // A target set earlier through InitTargetHero is kept; a random enemy of the caster's
        // player inside the circle is chosen only when none was set. If no enemy is found, the id
        // stays 0.
        if (primaryTargetHeroId == 0) {
          HeroTO enemyInRange = TargetHelper.FindRandomEnemyInCircle(context, spellOwnerHero.mappedPlayerId, spellOwnerHero.position, radius);
          if (enemyInRange != null) {
            primaryTargetHeroId = enemyInRange.heroId;
          }
        }
        // Setting nextActiveTick to the current tick makes the strike block below run on this same
        // first tick.
        nextActiveTick = context.progress.tickNum;
        context.repositoryFactory.spellService.AddSpellCastArea(spellOwnerHero, template, context.actionEvents, template.spellAreaViewPrefab);
      }

      // Strikes run only when the tick counter lands exactly on nextActiveTick.
      if (nextActiveTick == context.progress.tickNum) {
        HeroTO primaryTarget = context.LookupHeroById(primaryTargetHeroId);
        if (primaryTarget != null) {
          long distance = LongPosition.Distance(primaryTarget.position, spellOwnerHero.position);
          // The distance check is strict, so a target exactly at the radius counts as out of range
          // and ends the spell.
          if (distance < radius) {
            LightningHelper.AttackPrimaryTarget(mappedOwnerPlayerId, spellCasterHeroId, primaryTarget, template.spellVFX, template.spellVFXDurationMS, stats.damage, stats.secondaryDamage, context);
            DestroyObstaclesBetweenOwnerAndTarget(context, spellOwnerHero, primaryTarget);
          }
          else {
            remainingTicks = 0;
          }
        }
        else {
          // A target that cannot be looked up, for example one never chosen or since removed, also
          // ends the spell.
          remainingTicks = 0;
        }
        
        // Schedules the next strike; for example, tick 120 with attackIntervalTicks 30 gives 150.
        // This runs even when the spell was just ended above.
        nextActiveTick = context.progress.tickNum + template.attackIntervalTicks;
      }
    }

    /// <summary>
    /// Casts a line segment from caster to target through the attack-blocking collision repository,
    /// using the shared projectile collision handler.
    /// </summary>
    private void DestroyObstaclesBetweenOwnerAndTarget(BattleProcessContext context, HeroTO spellOwnerHero, HeroTO enemy) {
      Line shape = new Line(spellOwnerHero.position.x, spellOwnerHero.position.y, enemy.position.x, enemy.position.y);
      // The handler is shared through repositoryFactory, so it is reset first to clear any state
      // left from an earlier use.
      context.repositoryFactory.projectileCollisionHandler.Reset();
      context.attackBlockingCollisionRepository.ProcessCollisions(shape, context.repositoryFactory.projectileCollisionHandler, context);
    }

    /// <summary>
    /// Undoes the AddSpellCastArea made on the first tick, keyed by caster hero id and template id.
    /// </summary>
    protected override void EndSpell(BattleProcessContext context) {
      context.repositoryFactory.spellService.RemoveSpellCastArea(spellCasterHeroId, templateId, context.actionEvents);
    }

    public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context) {
      return false;
    }

    /// <summary>
    /// Presets the primary target so the first tick skips the random search; a null hero leaves any
    /// current target unchanged.
    /// </summary>
    public override void InitTargetHero(HeroTO hero) {
      if (hero == null) {
        return;
      }
      primaryTargetHeroId = hero.heroId;
    }

    public LightningSpellTO Clone() {
      return new LightningSpellTO (this);
    }
      
    public override object CloneMessage() {
      return new LightningSpellTO (this);
    }
      
    public override bool Equals(object other) {
      return Equals(other as LightningSpellTO);
    }

    /// <summary>
    /// Compares the shared spell fields, then primaryTargetHeroId and nextActiveTick.
    /// </summary>
    public bool Equals(LightningSpellTO other) {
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
      if (primaryTargetHeroId != other.primaryTargetHeroId) {
        return false;
      }
      if (nextActiveTick != other.nextActiveTick) {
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
      if (primaryTargetHeroId != 0) {
        hash ^= primaryTargetHeroId.GetHashCode();
      }
      if (nextActiveTick != 0) {
        hash ^= nextActiveTick.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Hero id of the struck target; 0 means none chosen.
    /// </summary>
    public int primaryTargetHeroId;
    /// <summary>
    /// Tick number on which the next strike fires.
    /// </summary>
    public int nextActiveTick;
    /// <summary>
    /// Each subtype field is written only when non-zero, as a varint under numbers 101 and 102; a
    /// zero is simply absent and reads back as the default 0.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (primaryTargetHeroId != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(primaryTargetHeroId);
      }
      if (nextActiveTick != 0) {
        output.WriteTag(102, pb::WireFormat.WireType.Varint);
        output.WriteInt32(nextActiveTick);
      }
    }
    
    /// <summary>
    /// Must mirror WriteSubMessageTo field for field, or the computed size will not match the bytes
    /// written.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (primaryTargetHeroId != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(primaryTargetHeroId);
      }
      if (nextActiveTick != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(nextActiveTick);
      }
      return size;
    }

    /// <summary>
    /// Overwrites all ten fields from other, zero values included.
    /// </summary>
    public void MergeFrom(LightningSpellTO other) {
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
      primaryTargetHeroId = other.primaryTargetHeroId;
      nextActiveTick = other.nextActiveTick;
    }

    /// <summary>
    /// Beyond the shared fields, cases 101 and 102 restore the subtype fields; unknown numbers are
    /// skipped.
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
          case 101: {
            primaryTargetHeroId = input.ReadInt32();
            break;
          }
          case 102: {
            nextActiveTick = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
