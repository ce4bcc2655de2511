/*
 * Defines behaviour conditions that a snake's behaviour logic can test against the running battle.
 * Each one derives from BehaviourConditionTO and answers ConditionIsMet from a BehaviourContext.
 * Most read the live battle through context.battleProcessContext (its progress and
 * repositoryFactory services) together with a configuration template. NotConditionTO and
 * OrConditionTO instead wrap nested conditions, so conditions form a tree that is evaluated
 * recursively. Every class also carries protobuf plumbing: a copy constructor that goes through
 * Cloner, value equality via Comparator, a writer and a size calculator that must emit the same
 * fields, MergeFrom, and a tag-driven ReadFrom that skips unknown fields.
 */
using System.Collections.Generic;
using System;
using protobuf;
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
            
namespace snake.model{
/// <summary>
/// Holds when a team other than the evaluating snake's team has collected the most loot, counting
/// only player snakes, and only once the battle has an end tick set.
/// </summary>
public class EnemyTeamHasWinningAmountOfEssenceConditionTO : BehaviourConditionTO, IMessage<EnemyTeamHasWinningAmountOfEssenceConditionTO > {
  /// <summary>
  /// Configuration message, serialized as field 100. ConditionIsMet does not read its contents.
  /// </summary>
  public snake.gameconfig.behaviours.
    EnemyTeamHasWinningAmountOfEssenceConditionTemplate template;

  public EnemyTeamHasWinningAmountOfEssenceConditionTO () {
  }

  /// <summary>
  /// Copies other: the template goes through Cloner.Clone instead of being assigned directly, and a
  /// null template stays null.
  /// </summary>
  public EnemyTeamHasWinningAmountOfEssenceConditionTO (
      EnemyTeamHasWinningAmountOfEssenceConditionTO other) : this () {
    if (other.template != null) {
      template = Cloner.Clone<
          snake.gameconfig.behaviours.EnemyTeamHasWinningAmountOfEssenceConditionTemplate>( other.template );
    } else {
      template = null;
    }
  }

  /// <summary>
  /// Sums lootCollected per team over non-NPC, non-mirror snakes and tracks which team's running
  /// total is highest. Returns true when that team is not the evaluating snake's team.
  /// </summary>
  public override bool ConditionIsMet(BehaviourContext context) {

          BattleOngoingTO progress = 
            context.battleProcessContext.progress;

          // While battleEndByPlayerTick is still 0 the condition never holds, whatever the loot
          // counts are.
          if (progress.battleEndByPlayerTick == 0) return false;

          // determine winning team by counting the amout of essence numbers
          Dictionary<int, LootTeam> Losts = new Dictionary<int, LootTeam>();
          // maxLost starts at 0 and the comparison below is strict, so a team needs positive loot
          // to lead. If no counted snake has loot, winningTeam stays -1 and the final comparison
          // is made against -1.
          int maxLost = 0;
          int winningTeam = -1;
          foreach(SnakeTO snake in progress.snakes){

            // rule out mirrors and NPCs
            SnakeService snakeService = context.battleProcessContext.repositoryFactory.snakeService;
            // NPC and mirror snakes are excluded, so their loot never counts toward any team.
            if(snakeService.IsSnakeNPC(snake)) continue;
            if(snakeService.IsSnakeMirror(snake)) continue;

            // Team membership comes from the player's progress entry, looked up by the snake's
            // mappedPlayerId, not from the snake itself.
            int teamId = progress.playerProgress[snake.mappedPlayerId].teamId;
            LootTeam curTeam;
            // check if a loot team alerady exist in dicitonary
            if(Losts.ContainsKey(teamId)){
              curTeam = Losts[teamId];
            }
            else{
              // The first snake of a team creates its LootTeam and later snakes reuse it, so
              // totals accumulate across all of that team's snakes.
              curTeam = new LootTeam();
              Losts[teamId] = curTeam;
              curTeam.teamId = teamId;
            }

            // Records which players fed into the total; this method does not read the list again.
            curTeam.players.Add(snake.mappedPlayerId);
            
            curTeam.totalLoot += snake.lootCollected;

            // check if current lost team has more essences than some other team
            if(maxLost < curTeam.totalLoot){
              // The leader is rechecked after every snake using running totals. For example, with
              // team 1 snakes holding 5 and 4 and a team 2 snake holding 7, visited in the order
              // 5, 7, 4, the leader goes 1 (5), then 2 (7), then 1 (9). On an exact tie, the team
              // that reached the value first keeps the lead because the test is strict.
              maxLost = curTeam.totalLoot;
              winningTeam = curTeam.teamId;
            }
          }
          // The evaluating snake's team is looked up the same way, so playerProgress needs an
          // entry for its mappedPlayerId.
          int mySnakeTeamId = progress.playerProgress[context.snake.mappedPlayerId].teamId;
          return winningTeam != mySnakeTeamId;
  }

    /// <summary>
    /// Typed clone; builds the same copy as CloneMessage but returns the concrete type.
    /// </summary>
    public EnemyTeamHasWinningAmountOfEssenceConditionTO Clone() {
      return new EnemyTeamHasWinningAmountOfEssenceConditionTO(this);
    }

    public override object CloneMessage() {
      return new EnemyTeamHasWinningAmountOfEssenceConditionTO(this);
    }

    /// <summary>
    /// Routes to the typed overload. An object of any other type compares unequal because the as
    /// cast yields null.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as EnemyTeamHasWinningAmountOfEssenceConditionTO);
    }

    public bool Equals(EnemyTeamHasWinningAmountOfEssenceConditionTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Only the template takes part in equality, delegated to Comparator.Equals.
      if (!Comparator.Equals<snake.gameconfig.behaviours.EnemyTeamHasWinningAmountOfEssenceConditionTemplate>(template, other.template)) return false;
      return true;
    }

    /// <summary>
    /// The hash starts at 1 and XORs in the template's hash only when a template is present, so two
    /// instances without templates hash alike.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes the template as field 100, length-delimited, and writes nothing when it is null.
    /// CalculateSubMessageSize must count exactly these bytes.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (template != null) {
        output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (template != null) {
        // Tag size plus the length-prefixed size of the template, mirroring WriteSubMessageTo.
        size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
      }
      return size;
    }

    /// <summary>
    /// A null argument is ignored. A present template is merged into the existing one, which is
    /// created empty first if missing, rather than replacing it.
    /// </summary>
    public void MergeFrom(EnemyTeamHasWinningAmountOfEssenceConditionTO other) {
      if (other == null) {
        return;
      }
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.EnemyTeamHasWinningAmountOfEssenceConditionTemplate();
        }
        template.MergeFrom(other.template);
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the current message, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
        default:
          // Unknown field numbers are skipped, so input carrying extra fields still loads.
          input.SkipLastField();
          break;
        case 100: {
          // Repeated occurrences of field 100 are read into the same template instance instead of
          // replacing it.
          if (template == null) {
            template = new snake.gameconfig.behaviours.EnemyTeamHasWinningAmountOfEssenceConditionTemplate();
          }
          input.ReadMessage(template);
          break;
        }
      }
      }
    }
}

/// <summary>
/// Holds when SnakeService.IsAnyHeroWithLowHealth returns true for the evaluating snake and the
/// template's healthPercentage. The actual health test lives in that service.
/// </summary>
public class HeroHasLowHealthConditionTO : BehaviourConditionTO, IMessage<HeroHasLowHealthConditionTO > {
  public snake.gameconfig.behaviours.
    HeroHasLowHealthConditionTemplate template;

  public HeroHasLowHealthConditionTO () {
  }

  /// <summary>
  /// Copies other, passing the template through Cloner.Clone; a null template stays null.
  /// </summary>
  public HeroHasLowHealthConditionTO (
      HeroHasLowHealthConditionTO other) : this () {
    if (other.template != null) {
      template = Cloner.Clone<
          snake.gameconfig.behaviours.HeroHasLowHealthConditionTemplate>( other.template );
    } else {
      template = null;
    }
  }

  public override bool ConditionIsMet(BehaviourContext context) {
          // Reads template.healthPercentage without a null check, so a template must be set before
          // evaluation.
          return context.battleProcessContext.repositoryFactory.snakeService.IsAnyHeroWithLowHealth(context.snake, template.healthPercentage);
        }

  public HeroHasLowHealthConditionTO Clone() {
    return new HeroHasLowHealthConditionTO(this);
  }

  public override object CloneMessage() {
    return new HeroHasLowHealthConditionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as HeroHasLowHealthConditionTO);
  }

  public bool Equals(HeroHasLowHealthConditionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals<snake.gameconfig.behaviours.HeroHasLowHealthConditionTemplate>(template, other.template)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (template != null) hash ^= template.GetHashCode();
    return hash;
  }

  /// <summary>
  /// Same field-100 layout as the other single-template conditions in this file.
  /// </summary>
  public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  /// <summary>
  /// A null other is a no-op; otherwise other's template is merged into this one.
  /// </summary>
  public void MergeFrom(HeroHasLowHealthConditionTO other) {
    if (other == null) {
      return;
    }
    if (other.template != null) {
      if (template == null) {
        template = new snake.gameconfig.behaviours.HeroHasLowHealthConditionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;
      // Field 100 again reads into the existing template if one is already set.
      case 100: {
        if (template == null) {
          template = new snake.gameconfig.behaviours.HeroHasLowHealthConditionTemplate();
        }
        input.ReadMessage(template);
        break;
      }
    }
    }
  }

}

/// <summary>
/// Compares a health-based fight score for the evaluating snake with the score of the closest enemy
/// found by BehaviourService. Holds when the enemy scores no more than a configured percentage of
/// the own score.
/// </summary>
public class IsClosestEnemyWeakerConditionTO : BehaviourConditionTO, IMessage<IsClosestEnemyWeakerConditionTO > {
  public snake.gameconfig.behaviours.
    IsClosestEnemyWeakerConditionTemplate template;

  /// <summary>
  /// Created per instance by the field initializer. The copy constructor does not copy it, so each
  /// clone gets a fresh BehaviourService.
  /// </summary>
  private BehaviourService behaviourService = new BehaviourService();

  public IsClosestEnemyWeakerConditionTO () {
  }

  /// <summary>
  /// Copies only the template; the behaviourService field is set by its initializer.
  /// </summary>
  public IsClosestEnemyWeakerConditionTO (
      IsClosestEnemyWeakerConditionTO other) : this () {
    if (other.template != null) {
      template = Cloner.Clone<
          snake.gameconfig.behaviours.IsClosestEnemyWeakerConditionTemplate>( other.template );
    } else {
      template = null;
    }
  }

  public override bool ConditionIsMet(BehaviourContext context) {
          // With no closest enemy the condition fails, rather than treating a missing enemy as
          // weaker.
          SnakeTO enemySnake = behaviourService.GetClosestEnemySnake(context);
          if (enemySnake == null) return false;

          HeroService heroService = context.battleProcessContext.repositoryFactory.heroService;
          int mySnakeScore = CalculateSnakeFightScore(context.snake, heroService);
          int enemySnakeScore = CalculateSnakeFightScore(enemySnake, heroService);
          // Integer arithmetic multiplies before dividing to keep precision. For example, an own
          // score of 150 with weakerScorePercentage 80 gives 150*80/100 = 120.
          int mySnakeScoreAdjusted = mySnakeScore * template.weakerScorePercentage / 100;
          // An enemy score equal to the adjusted score still counts as weaker; only a strictly
          // higher score fails. Continuing the example, an enemy scoring 120 passes and one
          // scoring 121 fails.
          if (enemySnakeScore > mySnakeScoreAdjusted) return false;

          return true;
        }

        /// <summary>
        /// Sums each hero's score over the snake's heroes list, summons included. A snake with no
        /// heroes scores 0.
        /// </summary>
        private int CalculateSnakeFightScore(SnakeTO snake, HeroService heroService) {
          List<HeroTO> allSnakeHeros = snake.heroes;
          int snakeFightScore = 0;
          for (int i = 0; i < allSnakeHeros.Count; i++) {
            HeroTO hero = allSnakeHeros[i];
            snakeFightScore += CalculateHeroFightScore(hero, heroService);
          }
          return snakeFightScore;
        }

        private int CalculateHeroFightScore(HeroTO hero, HeroService heroService) {
          // Health as a whole percent of max health, truncated: 45 hp of 60 max gives 4500/60 =
          // 75. GetHeroMaxHealth must not return 0, since integer division by zero throws.
          int heroFightScore = hero.hp * 100 / heroService.GetHeroMaxHealth(hero);

          bool isMinionSummoned = hero.isSummon;
          if (isMinionSummoned) {
            // A summoned hero counts for a fraction of its percentage. With
            // minionValueRatioComparedToHero 2, a full-health summon adds 50 instead of 100. The
            // ratio must be non-zero for the same reason as above.
            heroFightScore /= template.minionValueRatioComparedToHero;
          }

          return heroFightScore;
        }

  public IsClosestEnemyWeakerConditionTO Clone() {
    return new IsClosestEnemyWeakerConditionTO(this);
  }

  public override object CloneMessage() {
    return new IsClosestEnemyWeakerConditionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as IsClosestEnemyWeakerConditionTO);
  }

  public bool Equals(IsClosestEnemyWeakerConditionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals<snake.gameconfig.behaviours.IsClosestEnemyWeakerConditionTemplate>(template, other.template)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (template != null) hash ^= template.GetHashCode();
    return hash;
  }

  /// <summary>
  /// Template only, as field 100; nothing else of this condition is serialized.
  /// </summary>
  public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  public void MergeFrom(IsClosestEnemyWeakerConditionTO other) {
    if (other == null) {
      return;
    }
    if (other.template != null) {
      if (template == null) {
        template = new snake.gameconfig.behaviours.IsClosestEnemyWeakerConditionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;
      case 100: {
        if (template == null) {
          template = new snake.gameconfig.behaviours.IsClosestEnemyWeakerConditionTemplate();
        }
        input.ReadMessage(template);
        break;
      }
    }
    }
  }

}

/// <summary>
/// Holds when any living enemy snake lies within the template's distance of the evaluating snake.
/// </summary>
public class IsEnemyNearConditionTO : BehaviourConditionTO, IMessage<IsEnemyNearConditionTO > {
  public snake.gameconfig.behaviours.
    IsEnemyNearConditionTemplate template;

  public IsEnemyNearConditionTO () {
  }

  /// <summary>
  /// Copies other, cloning the template through Cloner.
  /// </summary>
  public IsEnemyNearConditionTO (
      IsEnemyNearConditionTO other) : this () {
    if (other.template != null) {
      template = Cloner.Clone<
          snake.gameconfig.behaviours.IsEnemyNearConditionTemplate>( other.template );
    } else {
      template = null;
    }
  }

  public override bool ConditionIsMet(BehaviourContext context) {
          BattleModelHelper battleModelHelper = context.battleProcessContext.repositoryFactory.battleModelHelper;
          SnakeService snakeService = context.battleProcessContext.repositoryFactory.snakeService;
          BattleOngoingTO progress = context.battleProcessContext.progress;
          // Returns at the first qualifying enemy. The order of snakes changes only how many are
          // checked, not the result.
          for (int i = 0; i < progress.snakes.Count; i++) {
            SnakeTO enemySnake = progress.snakes[i];
            // Null slots in the snakes list are tolerated and skipped.
            if (enemySnake == null) {
              continue;
            }
            // Excludes the evaluating snake itself by player id, then excludes teammates through
            // ArePlayersOnSameTeam.
            if (enemySnake.mappedPlayerId == context.snake.mappedPlayerId) {
              continue;
            }
            if (battleModelHelper.ArePlayersOnSameTeam(progress.teams, enemySnake.mappedPlayerId, context.snake.mappedPlayerId)) {
              continue;
            }
            // Snakes that SnakeService.IsSnakeAlive reports as dead never count.
            if (!snakeService.IsSnakeAlive(enemySnake)) {
              continue;
            }
            BattlePlayerOngoingTO enemyProgress = context.battleProcessContext.progress.GetPlayerProgress(enemySnake.mappedPlayerId);
            // A snake without a player progress entry is ignored unless it is flagged as an NPC or
            // boss snake, so those still count as enemies without one.
            if (enemyProgress == null && !enemySnake.isNpcSnake && !enemySnake.isBossSnake)
            {
              continue;
            }
            // Uses LongPosition.Distance between the two snake positions. The comparison below is
            // inclusive, so a snake exactly at template.distance counts as near.
            long snakeDistance = snake.gameconfig.LongPosition.Distance(enemySnake.snakePosition, context.snake.snakePosition);
            if (snakeDistance <= template.distance) {
              return true;
            }
          }
          return false;
        }

  public IsEnemyNearConditionTO Clone() {
    return new IsEnemyNearConditionTO(this);
  }

  public override object CloneMessage() {
    return new IsEnemyNearConditionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as IsEnemyNearConditionTO);
  }

  public bool Equals(IsEnemyNearConditionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals<snake.gameconfig.behaviours.IsEnemyNearConditionTemplate>(template, other.template)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (template != null) hash ^= template.GetHashCode();
    return hash;
  }

  public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  public void MergeFrom(IsEnemyNearConditionTO other) {
    if (other == null) {
      return;
    }
    if (other.template != null) {
      if (template == null) {
        template = new snake.gameconfig.behaviours.IsEnemyNearConditionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;
      case 100: {
        if (template == null) {
          template = new snake.gameconfig.behaviours.IsEnemyNearConditionTemplate();
        }
        input.ReadMessage(template);
        break;
      }
    }
    }
  }

}

/// <summary>
/// Holds when a living tower or base that belongs to neither the evaluating snake nor its team lies
/// within the template's distance.
/// </summary>
public class IsEnemyTowerNearbyConditionTO : BehaviourConditionTO, IMessage<IsEnemyTowerNearbyConditionTO > {
  public snake.gameconfig.behaviours.
    IsEnemyTowerNearbyConditionTemplate template;

  /// <summary>
  /// Extra state serialized as a varint in field 101 and included in equality and hashing.
  /// ConditionIsMet neither reads nor updates it.
  /// </summary>
  public int nextAvailableRotatioTick;

  public IsEnemyTowerNearbyConditionTO () {
  }

  /// <summary>
  /// Copies other; the template is cloned and the tick is copied as a plain int.
  /// </summary>
  public IsEnemyTowerNearbyConditionTO (
      IsEnemyTowerNearbyConditionTO other) : this () {
    if (other.template != null) {
      template = Cloner.Clone<
          snake.gameconfig.behaviours.IsEnemyTowerNearbyConditionTemplate>( other.template );
    } else {
      template = null;
    }
    nextAvailableRotatioTick = other.nextAvailableRotatioTick;
  }

  public override bool ConditionIsMet(BehaviourContext context) {
          BattleOngoingTO progress = context.battleProcessContext.progress;
          BattleModelHelper battleModelHelper = context.battleProcessContext.repositoryFactory.battleModelHelper;

          // combine towers and bases together first
          List<HeroTO> stationaryEntities = new List<HeroTO>(progress.towers.Count + progress.bases.Count);
          // Capacity is set to both counts up front. Towers are added first, so a near tower is
          // found before any base is checked.
          stationaryEntities.AddRange(progress.towers);
          stationaryEntities.AddRange(progress.bases);

          foreach (HeroTO entity in stationaryEntities)
          {
            if (entity == null){
              continue;
            } 
            // Liveness depends on the current tick, passed from progress.tickNum.
            if (!entity.IsAlive(progress.tickNum)){
              continue;
            }
            // Own structures and teammates' structures are skipped the same way as in
            // IsEnemyNearConditionTO.
            if (entity.mappedPlayerId == context.snake.mappedPlayerId){
              continue;
            }      
            if (battleModelHelper.ArePlayersOnSameTeam(progress.teams, entity.mappedPlayerId, context.snake.mappedPlayerId)){
              continue;
            }     
            // Subtracts the snake position from the structure position and takes that vector's
            // magnitude. The test is inclusive of template.distance.
            snake.gameconfig.LongPosition distance = entity.position - context.snake.snakePosition;
            long distanceMagnitude = distance.Magnitude();
            if (distanceMagnitude <= template.distance){
              return true;
            }          
          }
          return false;
        }

  public IsEnemyTowerNearbyConditionTO Clone() {
    return new IsEnemyTowerNearbyConditionTO(this);
  }

  public override object CloneMessage() {
    return new IsEnemyTowerNearbyConditionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as IsEnemyTowerNearbyConditionTO);
  }

  public bool Equals(IsEnemyTowerNearbyConditionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals<snake.gameconfig.behaviours.IsEnemyTowerNearbyConditionTemplate>(template, other.template)) return false;
    // nextAvailableRotatioTick is part of equality, so two instances with equal templates but
    // different ticks are unequal.
    if (nextAvailableRotatioTick != other.nextAvailableRotatioTick) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (template != null) hash ^= template.GetHashCode();
    // A zero tick adds nothing to the hash, matching how a zero tick is left out of the serialized
    // form.
    if (nextAvailableRotatioTick != 0) hash ^= nextAvailableRotatioTick.GetHashCode();
    return hash;
  }

  public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
    // Written only when non-zero. Reading input without field 101 leaves the field as it was,
    // which is 0 for a fresh instance.
    if (nextAvailableRotatioTick != 0) {
      output.WriteTag(101, pb::WireFormat.WireType.Varint);
      output.WriteInt32(nextAvailableRotatioTick);
    }
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
    }
    if (nextAvailableRotatioTick != 0) {
      size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(nextAvailableRotatioTick);
    }
    return size;
  }

  public void MergeFrom(IsEnemyTowerNearbyConditionTO other) {
    if (other == null) {
      return;
    }
    if (other.template != null) {
      if (template == null) {
        template = new snake.gameconfig.behaviours.IsEnemyTowerNearbyConditionTemplate();
      }
      template.MergeFrom(other.template);
    }
    // The tick is overwritten from other even when other's value is 0, whereas the template is
    // merged.
    nextAvailableRotatioTick = other.nextAvailableRotatioTick;
  }

  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;
      case 100: {
        if (template == null) {
          template = new snake.gameconfig.behaviours.IsEnemyTowerNearbyConditionTemplate();
        }
        input.ReadMessage(template);
        break;
      }
      case 101: {
        // Field 101 decodes as a varint int32.
        nextAvailableRotatioTick = input.ReadInt32();
        break;
      }
    }
    }
  }

}

/// <summary>
/// Holds while any spell in the battle's active spell list was cast by the evaluating snake,
/// matched by snakeId.
/// </summary>
public class IsSnakeSpellActiveConditionTO : BehaviourConditionTO, IMessage<IsSnakeSpellActiveConditionTO > {
  public snake.gameconfig.behaviours.
    IsSnakeSpellActiveConditionTemplate template;

  public IsSnakeSpellActiveConditionTO () {
  }

  public IsSnakeSpellActiveConditionTO (
      IsSnakeSpellActiveConditionTO other) : this () {
    if (other.template != null) {
      template = Cloner.Clone<
          snake.gameconfig.behaviours.IsSnakeSpellActiveConditionTemplate>( other.template );
    } else {
      template = null;
    }
  }

  public override bool ConditionIsMet(BehaviourContext context) {
          // This local named snake hides the snake namespace inside the method, which is why the
          // spell type on the next lines is written with global::.
          SnakeTO snake = context.snake;
          // Linear scan that stops at the first matching caster. With no active spells the result
          // is false.
          for (int i = 0; i < context.battleProcessContext.progress.activeSpells.Count; i++) {
            global::snake.model.spells.SpellTO spell = context.battleProcessContext.progress.activeSpells[i]; 
            if (spell.spellCasterSnakeId == snake.snakeId) {
              return true;
            }
          }
          return false;
        }

  public IsSnakeSpellActiveConditionTO Clone() {
    return new IsSnakeSpellActiveConditionTO(this);
  }

  public override object CloneMessage() {
    return new IsSnakeSpellActiveConditionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as IsSnakeSpellActiveConditionTO);
  }

  public bool Equals(IsSnakeSpellActiveConditionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals<snake.gameconfig.behaviours.IsSnakeSpellActiveConditionTemplate>(template, other.template)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (template != null) hash ^= template.GetHashCode();
    return hash;
  }

  public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  public void MergeFrom(IsSnakeSpellActiveConditionTO other) {
    if (other == null) {
      return;
    }
    if (other.template != null) {
      if (template == null) {
        template = new snake.gameconfig.behaviours.IsSnakeSpellActiveConditionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;
      case 100: {
        if (template == null) {
          template = new snake.gameconfig.behaviours.IsSnakeSpellActiveConditionTemplate();
        }
        input.ReadMessage(template);
        break;
      }
    }
    }
  }

}

/// <summary>
/// Inverts a single nested condition. The nested condition can be any BehaviourConditionTO subtype,
/// including another combinator.
/// </summary>
public class NotConditionTO : BehaviourConditionTO, IMessage<NotConditionTO > {
  public snake.gameconfig.behaviours.
    NotConditionTemplate template;

  /// <summary>
  /// Nested condition, serialized polymorphically as field 101 so its concrete subtype is kept
  /// across a write and read.
  /// </summary>
  public BehaviourConditionTO condition;

  public NotConditionTO () {
  }

  public NotConditionTO (
      NotConditionTO other) : this () {
    if (other.template != null) {
      template = Cloner.Clone<
          snake.gameconfig.behaviours.NotConditionTemplate>( other.template );
    } else {
      template = null;
    }
    if (other.condition != null) {
      // The nested condition is cloned through Cloner, so the copy does not hold other's child
      // instance directly.
      condition = Cloner.Clone<BehaviourConditionTO>( other.condition );
    } else {
      condition = null;
    }
  }

  public override bool ConditionIsMet(BehaviourContext context) {
          // condition must be non-null here. The result is the negation of the child's answer for
          // the same context.
          return !condition.ConditionIsMet(context);
        }

  public NotConditionTO Clone() {
    return new NotConditionTO(this);
  }

  public override object CloneMessage() {
    return new NotConditionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as NotConditionTO);
  }

  public bool Equals(NotConditionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals<snake.gameconfig.behaviours.NotConditionTemplate>(template, other.template)) return false;
    // Equality covers both the template and the nested condition, each compared through
    // Comparator.
    if (!Comparator.Equals<BehaviourConditionTO>(condition, other.condition)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (template != null) hash ^= template.GetHashCode();
    if (condition != null) hash ^= condition.GetHashCode();
    return hash;
  }

  public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
    if (condition != null) {
      output.WriteTag(101, pb::WireFormat.WireType.LengthDelimited);
      // Wraps the child in a PolyMessageBuilder with BehaviourConditionTOFieldReader, which
      // encodes it according to its concrete type. The size calculation below builds the same
      // wrapper so both counts agree.
      output.WriteMessage(new PolyMessageBuilder<BehaviourConditionTO>(condition, BehaviourConditionTOFieldReader.instance));
    }
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
    }
    if (condition != null) {
      size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeMessageSize(new PolyMessageBuilder<BehaviourConditionTO>(condition, BehaviourConditionTOFieldReader.instance));
    }
    return size;
  }

  public void MergeFrom(NotConditionTO other) {
    if (other == null) {
      return;
    }
    if (other.template != null) {
      if (template == null) {
        template = new snake.gameconfig.behaviours.NotConditionTemplate();
      }
      template.MergeFrom(other.template);
    }
    if (other.condition != null) {
      // Replaces the nested condition with a clone of other's, rather than merging into the
      // existing child.
      condition = Cloner.Clone<BehaviourConditionTO>( other.condition );
    }
  }

  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;
      case 100: {
        if (template == null) {
          template = new snake.gameconfig.behaviours.NotConditionTemplate();
        }
        input.ReadMessage(template);
        break;
      }
      case 101: {
        // A fresh builder decodes the child and returns the concrete condition through GetMessage.
        // A second field 101 in the input replaces the first child.
        PolyMessageBuilder<BehaviourConditionTO> builder = new PolyMessageBuilder<BehaviourConditionTO>(BehaviourConditionTOFieldReader.instance);
        input.ReadMessage(builder);
        condition = builder.GetMessage();
        break;
      }
    }
    }
  }

}

/// <summary>
/// Holds when at least one of its nested conditions holds. It has no template, only a list of
/// children.
/// </summary>
public class OrConditionTO : BehaviourConditionTO, IMessage<OrConditionTO > {
/// <summary>
/// Describes repeated field 1: length-delimited entries, decoded through PolyMessageClassCodec so
/// each element keeps its concrete condition type.
/// </summary>
public static FieldMeta<BehaviourConditionTO> conditionMeta = new FieldMeta<BehaviourConditionTO>(
         false, 1, pb::WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<BehaviourConditionTO>(BehaviourConditionTOFieldReader.instance));
  public List<BehaviourConditionTO> condition = new List<BehaviourConditionTO>();

  public OrConditionTO () {
  }

  public OrConditionTO (
      OrConditionTO other) : this () {
    // Clones the whole list through Cloner instead of sharing other's list.
    condition = Cloner.Clone<BehaviourConditionTO>(other.condition);
  }

  public override bool ConditionIsMet(BehaviourContext context) {
          // Evaluates children in list order and stops at the first true one, so later children
          // are not evaluated. An empty list yields false.
          for (int i = 0; i < condition.Count; i++) {
            if (condition[i].ConditionIsMet(context)) { return true; }
          }
          return false;
        }

  public OrConditionTO Clone() {
    return new OrConditionTO(this);
  }

  public override object CloneMessage() {
    return new OrConditionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as OrConditionTO);
  }

  public bool Equals(OrConditionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals<BehaviourConditionTO>(condition, other.condition)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    hash ^= condition.GetHashCode();
    return hash;
  }

  public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    // FieldCodec writes each element with conditionMeta's tag and codec; the size calculation must
    // use the same meta.
    FieldCodec.WriteTo<BehaviourConditionTO>(output, conditionMeta, condition);
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    size += FieldCodec.CalculateSize<BehaviourConditionTO>(conditionMeta, condition);
    return size;
  }

  public void MergeFrom(OrConditionTO other) {
    if (other == null) {
      return;
    }
    // Appends other's elements to this list, so the same element objects end up in both lists,
    // without cloning.
    condition.AddRange(other.condition);
  }

  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;
      case 1: {
        // Each occurrence of field 1 adds one decoded condition, so elements accumulate in stream
        // order.
        FieldCodec.ReadInto<BehaviourConditionTO>(input, conditionMeta, v => condition.Add(v));
        break;
      }
    }
    }
  }

}

}
