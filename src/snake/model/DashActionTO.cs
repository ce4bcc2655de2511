/*
 * Behaviour-tree action that makes the controlled snake cast the spell named by its template.
 * Behave looks up the spell id in the battle config and fails if no such spell exists. Otherwise
 * it asks the ReActor to use that spell for the snake's player at the current tick. The remaining
 * members copy, compare, merge and serialize the template, which travels as length-delimited field
 * 100 beside the inherited firstTime flag at field 1.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.gameconfig.behaviours;
using snake.gameconfig.spells;

namespace snake.model {

public class DashActionTO : BehaviourTO, IMessage<DashActionTO>, IMessage, System.IEquatable<DashActionTO>, IDeepCloneable<DashActionTO> {
  #region Properties
  /// <summary>
  /// Configuration for this action: Behave reads its spellTemplateId, and the message methods
  /// write, size and merge it only when it is not null.
  /// </summary>
  public DashActionTemplate template;
  #endregion
  
  #region Constructors

  public DashActionTO() {
  }

  /// <summary>
  /// Copy constructor behind both Clone methods; the template is passed through the protobuf cloner
  /// rather than being shared with the source object.
  /// </summary>
  public DashActionTO(DashActionTO other) : this() {
    firstTime = other.firstTime;
    if (other.template != null) {
      template = protobuf.Cloner.Clone<DashActionTemplate>(other.template);
    }
    else {
      template = null;
    }
  }
  #endregion 

  #region State Update methods

  /// <summary>
  /// Returns Failure only when the spell id has no template. Once the spell is handed to the
  /// ReActor the result is Success, whatever the cast does afterwards.
  /// </summary>
  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
    BattleConfigHandler configHandler = context.battleProcessContext.repositoryFactory.battleConfigHandler;
    SpellTemplate spellTemplate = configHandler.config.GetSpellTemplate(template.spellTemplateId);
    if(spellTemplate == null) {
      return BehaviourReturnCode.Failure;
    }
      
    reactor.UseSnakeSpell(
      context.snake.mappedPlayerId, 
      spellTemplate.id, 
      context.snake.snakeId, 
      context.battleProcessContext.progress.tickNum
    );

    return BehaviourReturnCode.Success; 
  }

  #endregion

  #region Message methods

  public DashActionTO Clone() {
    return new DashActionTO(this);
  }

  public override object CloneMessage() {
    return new DashActionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as DashActionTO);
  }

  public bool Equals(DashActionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (firstTime != other.firstTime) {
      return false;
    }
    // Template comparison is delegated to the protobuf comparator, which receives both references,
    // null or not.
    if (!protobuf.Comparator.Equals<DashActionTemplate>(template, other.template)) {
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
  /// Must count exactly what WriteSubMessageTo writes: the field-100 tag plus the length-prefixed
  /// template, or zero when there is no template.
  /// </summary>
  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  /// <summary>
  /// A null argument is ignored. firstTime is overwritten, while the template is merged field by
  /// field into the existing one, which is first created empty if needed.
  /// </summary>
  public void MergeFrom(DashActionTO other) {
    if (other == null) {
      return;
    }
    firstTime = other.firstTime;
    if (other.template != null) {
      if (template == null) {
        template = new DashActionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  /// <summary>
  /// Reads tags until the stream ends (tag 0). Field 1 fills firstTime, field 100 merges into the
  /// current template, and any other field is skipped.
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
            template = new DashActionTemplate();
          }
          input.ReadMessage(template);
          break;
      }
    }
  }

  #endregion
}

} // end namespace snake.model
