/*
 * Behaviour-tree action that points the snake's path at an opposing snake. FindTargetSnake scans
 * every snake in the battle progress and skips the snake's own player, null entries, snakes
 * without heroes, invisible leaders and team mates. getTargetPosition turns the chosen snake's
 * position into a goal, shifted by the template's distanceToEnemy when the two snakes are close.
 * Behave succeeds only when a target is found and the snake service accepts the new path. The
 * message methods handle the inherited firstTime flag at field 1 and the template at field 100.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.gameconfig.behaviours;
using snake.gameconfig;

namespace snake.model {

public class FindPathToEnemyActionTO : BehaviourTO, IMessage<FindPathToEnemyActionTO>, IMessage, System.IEquatable<FindPathToEnemyActionTO>, IDeepCloneable<FindPathToEnemyActionTO> {
  #region Properties
  /// <summary>
  /// Supplies distanceToEnemy, the offset getTargetPosition adds when the target is near.
  /// </summary>
  public FindPathToEnemyActionTemplate template;
  #endregion
  
  #region Constructors

  public FindPathToEnemyActionTO() {
  }

  public FindPathToEnemyActionTO(FindPathToEnemyActionTO other) : this() {
    firstTime = other.firstTime;
    if (other.template != null) {
      template = protobuf.Cloner.Clone<FindPathToEnemyActionTemplate>(other.template);
    }
    else {
      template = null;
    }
  }
  #endregion 

  #region State Update methods
  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
    bool foundPath = FindPath(context);
    if(foundPath) {
      return BehaviourReturnCode.Success; 
    }
    return BehaviourReturnCode.Failure;
  }

  /// <summary>
  /// Returns false without touching the path when no target snake exists; otherwise it returns the
  /// result of the path update.
  /// </summary>
  private bool FindPath(BehaviourContext context) {
    SnakeTO targetSnake = FindTargetSnake(context);
    if(targetSnake != null) {
      LongPosition position = getTargetPosition(context, targetSnake);
      return context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(
        context.battleProcessContext, context.snake, position
      );
    }
    return false;
  }

  /// <summary>
  /// Picks the target snake in two tiers. Snakes that have player progress, or are flagged as NPC
  /// or boss, compete on the magnitude of the offset between the two snakes, and the smallest wins.
  /// Any other enemy snake is kept only as a fallback, and the last one met replaces earlier ones.
  /// The fallback is returned only when no first-tier snake exists; null means no snake passed the
  /// filters.
  /// </summary>
  private SnakeTO FindTargetSnake(BehaviourContext context){
    var progress = context.battleProcessContext.progress;
    SnakeTO npcSnake = null;
    SnakeTO enemySnake = null;
    long closestDistance = long.MaxValue;
    for(int i = 0; i < progress.snakes.Count; i++) {
      SnakeTO snakeTO = progress.snakes[i];
      if(snakeTO == null) continue; //do not consider braindead snakes here
      if(snakeTO.mappedPlayerId == context.snake.mappedPlayerId) continue; //do not consider the same player
      if(snakeTO.heroes.Count == 0) continue; //do not consider when the snake is dead
      // Visibility is judged by the snake's leader alone.
      if(snakeTO.GetSnakeLeader().IsInvisible()) continue; //do not consider when snake invisible (in this case-the leader)
      BattlePlayerOngoingTO enemyPlayer = context.battleProcessContext.progress.GetPlayerProgress(snakeTO.mappedPlayerId);
      bool onSameTeam = context.battleProcessContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(
        progress.teams, snakeTO.mappedPlayerId, context.snake.mappedPlayerId
      );
      if(onSameTeam) {
        continue;
      }
      if(enemyPlayer != null || snakeTO.isNpcSnake || snakeTO.isBossSnake) {
        LongPosition dist = snakeTO.snakePosition - context.snake.snakePosition;
        // The strict comparison keeps the earlier snake when two first-tier candidates are at the
        // same distance.
        if(dist.Magnitude() < closestDistance) {
          closestDistance = dist.Magnitude();
          npcSnake = snakeTO;
        }
      }else{
        enemySnake = snakeTO;
      }
    }
    return npcSnake != null ? npcSnake : enemySnake;
  }

  /// <summary>
  /// Beyond 500 units, as measured by LongPosition.Distance, the goal is the target's own position.
  /// Within that range the goal moves distanceToEnemy further along the direction the chasing
  /// snake's leader is facing. Example: the leader faces East, the target is at (1000, 200) and 300
  /// units away, and distanceToEnemy is 100, so the goal becomes (1100, 200).
  /// </summary>
  private LongPosition getTargetPosition(BehaviourContext context, SnakeTO targetSnake) {
    // The offsets below change x and y in place, so they are applied to a clone rather than to the
    // target snake's position object.
    LongPosition position = targetSnake.snakePosition.Clone();
    if(LongPosition.Distance(context.snake.snakePosition, position) < 500) {
      // North increases y and East increases x; any direction not listed leaves the goal
      // unshifted.
      switch(context.snake.GetSnakeLeader().direction) {
        case Direction.North: {
          position.y+=this.template.distanceToEnemy;
          break;
        }
        case Direction.South: {
          position.y-=this.template.distanceToEnemy;
          break;
        }
        case Direction.East: {
          position.x+=this.template.distanceToEnemy;
          break;  
        }
        case Direction.West: {
          position.x-=this.template.distanceToEnemy;
          break;
        }
      }
    }
    return position;
  }
  #endregion

  #region Message methods

  public FindPathToEnemyActionTO Clone() {
    return new FindPathToEnemyActionTO(this);
  }

  public override object CloneMessage() {
    return new FindPathToEnemyActionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as FindPathToEnemyActionTO);
  }

  public bool Equals(FindPathToEnemyActionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (firstTime != other.firstTime) {
      return false;
    }
    if (!protobuf.Comparator.Equals<FindPathToEnemyActionTemplate>(template, other.template)) {
      return false;
    }
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (!firstTime) {
      hash ^= firstTime.GetHashCode();
    }
    if (template != null) {
      hash ^= template.GetHashCode();
    }
    return hash;
  }

  public override void WriteSubMessageTo(CodedOutputStream output) {
    if (template != null) {
      output.WriteTag(100, WireFormat.WireType.LengthDelimited);
      output.WriteMessage(template);
    }
  }

  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  public void MergeFrom(FindPathToEnemyActionTO other) {
    if (other == null) {
      return;
    }
    firstTime = other.firstTime;
    if (other.template != null) {
      if (template == null) {
        template = new FindPathToEnemyActionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 1:
          firstTime = input.ReadBool();
          break;
        case 100:
          if (template == null) {
            template = new FindPathToEnemyActionTemplate();
          }
          input.ReadMessage(template);
          break;
      }
    }
  }

  #endregion
}

} // end namespace snake.model
