/*
 * Decides whether the living enemy tower or base nearest to the snake has fallen below a
 * configured health percentage. ConditionIsMet takes the ongoing battle, BattleModelHelper and
 * HeroService from the context's battleProcessContext. It scans the battle's towers and bases for
 * the closest hostile one, then compares that one's health ratio with template.healthPercentage.
 * The template is the only stored state and travels as length-delimited field 100 through cloning,
 * equality, merging and encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model {
  public class ClosestEnemyTowerIsWeakConditionTO : BehaviourConditionTO, global::Google.Protobuf.IMessage<ClosestEnemyTowerIsWeakConditionTO>, global::Google.Protobuf.IMessage, System.IEquatable<ClosestEnemyTowerIsWeakConditionTO>, global::Google.Protobuf.IDeepCloneable<ClosestEnemyTowerIsWeakConditionTO> {

    public ClosestEnemyTowerIsWeakConditionTemplate template;

    public ClosestEnemyTowerIsWeakConditionTO() {}

    public ClosestEnemyTowerIsWeakConditionTO(ClosestEnemyTowerIsWeakConditionTO other) : this() {
      template = other.template != null ? protobuf.Cloner.Clone(other.template) : null;
    }

    public override bool ConditionIsMet(BehaviourContext context) {
      BattleOngoingTO battle = context.battleProcessContext.progress;
      BattleModelHelper battleModelHelper = context.battleProcessContext.repositoryFactory.battleModelHelper;
      HeroTO enemyTower = null;
      Int64 closestDistance = Int64.MaxValue;

      // Towers are added before bases, and the scan below replaces the candidate on equal
      // distance. On a tie the entry later in this list therefore wins, for example a base over a
      // tower at the same distance.
      var towers = new List<HeroTO>(battle.towers.Count + battle.bases.Count);
      towers.AddRange(battle.towers);
      towers.AddRange(battle.bases);

      foreach (var tower in towers) {
        if (tower == null) continue;
        // Skips null slots, entries not alive at the current tick, entries owned by the snake's
        // own player and entries on the snake's team, so only opponents remain.
        if (!tower.IsAlive(battle.tickNum) || tower.mappedPlayerId == context.snake.mappedPlayerId) continue;
        if (battleModelHelper.ArePlayersOnSameTeam(battle.teams, tower.mappedPlayerId, context.snake.mappedPlayerId)) continue;

        var distance = tower.position - context.snake.snakePosition;
        var distanceMagnitude = distance.Magnitude();
        if (distanceMagnitude <= closestDistance) {
          enemyTower = tower;
          closestDistance = distanceMagnitude;
        }
      }

      // No qualifying tower or base means the condition is not met.
      if (enemyTower == null) {
        return false;
      }

      HeroService heroService = context.battleProcessContext.repositoryFactory.heroService;
      // Requires template to be set. Health is scaled to a percentage and compared strictly: hp
      // 450 of max 1000 gives 45, which is below 50 and met, while hp 500 gives 50, which is not
      // below 50.
      return enemyTower.hp * 100 / heroService.GetHeroMaxHealth(enemyTower) < template.healthPercentage;
    }

    public ClosestEnemyTowerIsWeakConditionTO Clone() {
      return new ClosestEnemyTowerIsWeakConditionTO(this);
    }

    public override object CloneMessage() {
      return new ClosestEnemyTowerIsWeakConditionTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ClosestEnemyTowerIsWeakConditionTO);
    }

    public bool Equals(ClosestEnemyTowerIsWeakConditionTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(template, other.template)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      if (template != null) {
        output.WriteTag(100, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (template != null) {
        // The tag for field 100 length-delimited encodes in two bytes, so 2 is added to the
        // length-prefixed template size.
        size += 2 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
      }
      return size;
    }

    public void MergeFrom(ClosestEnemyTowerIsWeakConditionTO other) {
      if (other == null) {
        return;
      }
      if (other.template != null) {
        if (template == null) {
          template = new ClosestEnemyTowerIsWeakConditionTemplate();
        }
        template.MergeFrom(other.template);
      }
    }

    public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 100: {
            if (template == null) {
              template = new ClosestEnemyTowerIsWeakConditionTemplate();
            }
            input.ReadMessage(template);
            break;
          }
        }
      }
    }
  }

}
