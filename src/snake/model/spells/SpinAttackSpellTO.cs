// DO NOT EDIT!

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model.spells {

  #region Messages
  public class SpinAttackSpellTO : SpellTO, pb::IMessage<SpinAttackSpellTO>, pb::IDeepCloneable<SpinAttackSpellTO> {
    public SpinAttackSpellTO() {
    }

    public SpinAttackSpellTO(SpinAttackSpellTO other) : this() {
      remainingTicks = other.remainingTicks;
      templateId = other.templateId;
      mappedOwnerPlayerId = other.mappedOwnerPlayerId;
      spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
      spellCasterHeroId = other.spellCasterHeroId;
      spellCasterSnakeId = other.spellCasterSnakeId;
      spellTriggeredAtTick = other.spellTriggeredAtTick;
      spellLevel = other.spellLevel;
      nextAttackTick = other.nextAttackTick;
    }
    
    public int nextAttackTick;

    public SpinAttackSpellTO Clone() {
      return new SpinAttackSpellTO(this);
    }

    public override object CloneMessage() {
      return new SpinAttackSpellTO(this);
    }

    protected override void UpdateSpell(BattleProcessContext context) {
      var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as snake.gameconfig.spells.SpinAttackSpellTemplate;

      if (spellTemplate == null) {
        return;
      }
      var spellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as snake.gameconfig.spells.SpinAttackSpellStats;

      if (spellStats == null) {
        return;
      }
      var casterHeroTO = context.LookupHeroById(spellCasterHeroId);
      if (casterHeroTO == null) {
        return;
      }
      int remainingSpellTicks = remainingTicks;
      if (spellTemplate.GetDuration(spellStats) == remainingSpellTicks) {
       
        casterHeroTO.noAutoAttackUntilTick = context.progress.tickNum + remainingSpellTicks;

        int areaWidth = spellTemplate.affectAreaWidth / 1000;
        int areaHeight = spellTemplate.affectAreaHeight / 1000;

        context.actionEvents.Enqueue(new AddSpellViewToHero(spellTemplate.spellVFX, spellTemplate.id, casterHeroTO.heroId, casterHeroTO.mappedPlayerId, areaWidth, areaHeight, gameconfig.Direction.North));
      }
        
      

      if (nextAttackTick <= context.progress.tickNum) {
        var paternBox = new BoundingBoxTO(casterHeroTO.position, (long)spellTemplate.affectAreaWidth, (long)spellTemplate.affectAreaHeight);

        var heroesCollisions = context.heroesCollisionRepository.FindCollisions(paternBox);
        for (int i = 0; i < heroesCollisions.Count; i++) {
          var target = heroesCollisions[i] as AttackableHeroTarget;
          if (target != null) {
            var hero = target.GetHeroTO(context);
            if (hero != null) {
              if (hero.heroId == casterHeroTO.heroId || hero.mappedPlayerId == casterHeroTO.mappedPlayerId || context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, hero.mappedPlayerId, casterHeroTO.mappedPlayerId)) continue;
              var damage = context.repositoryFactory.heroService.DamageHero(context, hero, spellStats.damage, casterHeroTO.mappedPlayerId);
              context.actionEvents.Enqueue(new DamageHeroesEvent(hero.heroId, damage));
            }
          }
        }

        var obstacleCollisions = context.attackBlockingCollisionRepository.FindCollisions(paternBox);
        for (int i = 0; i < obstacleCollisions.Count; i++) {
          var obstacle = obstacleCollisions[i] as DestructibleObstacleNGCollidable;
          ObstacleHelper.MarkObstacleAsDestroyed(obstacle, context, false);
        }

        nextAttackTick = context.progress.tickNum + spellTemplate.attackIntervalTicks;
      }
    }

    protected override void EndSpell(BattleProcessContext context) {
      HeroTO heroTO = context.LookupHeroById(spellCasterHeroId);
      if (heroTO != null) {
        heroTO.noAutoAttackUntilTick = 0;
      }
      context.actionEvents.Enqueue(new RemoveSpellViewFromHero(spellCasterHeroId, templateId));
    }

    public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context) {
      return true;
    }

    public override bool Equals(object other) {
      return Equals(other as SpinAttackSpellTO);
    }

    public bool Equals(SpinAttackSpellTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (remainingTicks != other.remainingTicks) return false;
      if (!protobuf.Comparator.Equals(templateId, other.templateId)) return false;
      if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) return false;
      if (!protobuf.Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) return false;
      if (spellCasterHeroId != other.spellCasterHeroId) return false;
      if (spellCasterSnakeId != other.spellCasterSnakeId) return false;
      if (spellTriggeredAtTick != other.spellTriggeredAtTick) return false;
      if (spellLevel != other.spellLevel) return false;
      if (nextAttackTick != other.nextAttackTick) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
      if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
      if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
      if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
      if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
      if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
      if (nextAttackTick != 0) hash ^= nextAttackTick.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (nextAttackTick != 0) {
        output.WriteRawTag(160, 6);
        output.WriteInt32(nextAttackTick);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (nextAttackTick != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextAttackTick);
      }
      return size;
    }

    public void MergeFrom(SpinAttackSpellTO other) {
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
      nextAttackTick = other.nextAttackTick;
    }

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
            nextAttackTick = input.ReadInt32();
            break;
          }
        }
      }
      
    }
  }
  #endregion
}
