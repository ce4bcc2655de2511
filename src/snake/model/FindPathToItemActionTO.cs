/*
 * Behaviour-tree action that sets the snake's path toward the nearest item of the single type
 * named by its template. Behave asks the battle progress for the closest item with the template's
 * itemTemplateId, measured from the snake's position. It then hands that item's position to the
 * snake service. The action returns Success only when an item exists and the path update is
 * accepted, and Failure otherwise. The message members handle the template as field 100 and the
 * inherited firstTime flag as field 1.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.gameconfig.behaviours;

namespace snake.model {

public class FindPathToItemActionTO : BehaviourTO, IMessage<FindPathToItemActionTO>, IMessage, System.IEquatable<FindPathToItemActionTO>, IDeepCloneable<FindPathToItemActionTO> {
  #region Properties
  /// <summary>
  /// Provides itemTemplateId, the only item type this action looks for.
  /// </summary>
  public FindPathToItemActionTemplate template;
  #endregion
  
  #region Constructors

  public FindPathToItemActionTO() {
  }

  public FindPathToItemActionTO(FindPathToItemActionTO other) : this() {
    firstTime = other.firstTime;
    if (other.template != null) {
      template = protobuf.Cloner.Clone<FindPathToItemActionTemplate>(other.template);
    }
    else {
      template = null;
    }
  }
  #endregion 

  #region State Update methods

  /// <summary>
  /// Failure covers both cases of no item of that type on the map and a path the snake service
  /// refuses. Unlike the respawn action, a successful update reports Success rather than Running.
  /// </summary>
  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
    var item = context.battleProcessContext.progress.GetClosestItem(template.itemTemplateId, context.snake.snakePosition);
    if(item != null) {
      bool ok = context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(
        context.battleProcessContext, context.snake, item.position
      );
      if(!ok) {
        return BehaviourReturnCode.Failure;
      }
      return BehaviourReturnCode.Success; 
    }
    return BehaviourReturnCode.Failure;
  }
  #endregion

  #region Message methods

  public FindPathToItemActionTO Clone() {
    return new FindPathToItemActionTO(this);
  }

  public override object CloneMessage() {
    return new FindPathToItemActionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as FindPathToItemActionTO);
  }

  public bool Equals(FindPathToItemActionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (firstTime != other.firstTime) {
      return false;
    }
    if (!protobuf.Comparator.Equals<FindPathToItemActionTemplate>(template, other.template)) {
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
  /// Counts the field-100 tag plus the length-prefixed template, matching what WriteSubMessageTo
  /// emits, or zero when the template is null.
  /// </summary>
  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  /// <summary>
  /// A null argument is ignored. firstTime is taken from the other message, and the template is
  /// merged field by field.
  /// </summary>
  public void MergeFrom(FindPathToItemActionTO other) {
    if (other == null) {
      return;
    }
    firstTime = other.firstTime;
    if (other.template != null) {
      if (template == null) {
        template = new FindPathToItemActionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  /// <summary>
  /// Reads until the zero end tag. Field 1 sets firstTime, field 100 merges the template, and
  /// anything else is skipped.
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
            template = new FindPathToItemActionTemplate();
          }
          input.ReadMessage(template);
          break;
      }
    }
  }

  #endregion
}

} // end namespace snake.model
