/*
 * Behaviour-tree action that sends the snake toward the spawned box belonging to its own player.
 * Behave looks the box up in the battle progress and sets its position as the path target through
 * the snake service. It fails when the player has no spawned box or the path update is refused.
 * The rest of the class copies, compares, merges and serializes the template at field 100 together
 * with the inherited firstTime flag at field 1.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.gameconfig.behaviours;

namespace snake.model {

public class FindPathToHeroRespawnActionTO : BehaviourTO, IMessage<FindPathToHeroRespawnActionTO>, IMessage, System.IEquatable<FindPathToHeroRespawnActionTO>, IDeepCloneable<FindPathToHeroRespawnActionTO> {
  #region Properties
  /// <summary>
  /// Template for this action; Behave does not read it, and it only takes part in copying, equality
  /// and serialization.
  /// </summary>
  public FindPathToHeroRespawnActionTemplate template;
  #endregion
  
  #region Constructors

  public FindPathToHeroRespawnActionTO() {
  }

  /// <summary>
  /// Copy constructor behind both Clone methods; the template is cloned rather than shared.
  /// </summary>
  public FindPathToHeroRespawnActionTO(FindPathToHeroRespawnActionTO other) : this() {
    firstTime = other.firstTime;
    if (other.template != null) {
      template = protobuf.Cloner.Clone<FindPathToHeroRespawnActionTemplate>(other.template);
    }
    else {
      template = null;
    }
  }
  #endregion 

  #region State Update methods

  /// <summary>
  /// Returns Failure when there is no box or the path is refused, and Running otherwise. This
  /// action never returns Success.
  /// </summary>
  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
    var spawnedBox = context.battleProcessContext.progress.GetSpawnedBoxForPlayer(context.snake.mappedPlayerId);
    if(spawnedBox != null) {
      bool ok = context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(
        context.battleProcessContext, context.snake, spawnedBox.position
      );
      if(!ok) {
        return BehaviourReturnCode.Failure;
      }
      return BehaviourReturnCode.Running; 
    }
    return BehaviourReturnCode.Failure;
  }
  #endregion

  #region Message methods

  public FindPathToHeroRespawnActionTO Clone() {
    return new FindPathToHeroRespawnActionTO(this);
  }

  public override object CloneMessage() {
    return new FindPathToHeroRespawnActionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as FindPathToHeroRespawnActionTO);
  }

  public bool Equals(FindPathToHeroRespawnActionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (firstTime != other.firstTime) {
      return false;
    }
    if (!protobuf.Comparator.Equals<FindPathToHeroRespawnActionTemplate>(template, other.template)) {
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

  /// <summary>
  /// Must stay in step with WriteSubMessageTo: the tag and message size are counted only when a
  /// template exists.
  /// </summary>
  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  /// <summary>
  /// A null argument is ignored. firstTime is overwritten, and the template is merged into an
  /// existing or freshly created one.
  /// </summary>
  public void MergeFrom(FindPathToHeroRespawnActionTO other) {
    if (other == null) {
      return;
    }
    firstTime = other.firstTime;
    if (other.template != null) {
      if (template == null) {
        template = new FindPathToHeroRespawnActionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  /// <summary>
  /// Field 1 sets firstTime and field 100 merges into the template. Unknown fields are skipped
  /// until the terminating zero tag.
  /// </summary>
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
            template = new FindPathToHeroRespawnActionTemplate();
          }
          input.ReadMessage(template);
          break;
      }
    }
  }

  #endregion
}

} // end namespace snake.model
