/*
 * Behaviour-tree action that gives an idle snake a random destination inside the playable map.
 * When the snake has no path points left, Behave draws x and y from the battle's random number
 * generator. Each coordinate is drawn within the playable area minus a 250-unit margin on each
 * side, and the resulting point goes to the snake service. The message members copy, compare,
 * merge and serialize the template at field 100 and the inherited firstTime flag at field 1.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.gameconfig.behaviours;
using snake.gameconfig;

namespace snake.model {

public class FindRandomPathActionTO : BehaviourTO, IMessage<FindRandomPathActionTO>, IMessage, System.IEquatable<FindRandomPathActionTO>, IDeepCloneable<FindRandomPathActionTO> {
  #region Properties
  public FindRandomPathActionTemplate template;
  #endregion
  
  #region Constructors

  public FindRandomPathActionTO() {
  }

  public FindRandomPathActionTO(FindRandomPathActionTO other) : this() {
    firstTime = other.firstTime;
    if (other.template != null) {
      template = protobuf.Cloner.Clone<FindRandomPathActionTemplate>(other.template);
    }
    else {
      template = null;
    }
  }
  #endregion 

  #region State Update methods
  /// <summary>
  /// Always returns Success. When a path already exists nothing is changed, and the result of
  /// UpdateCurrentSnakePath is not checked.
  /// </summary>
  public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
    if (context.snake.pathPoints.Count == 0) {
      BattleRepositoryFactory repos = context.battleProcessContext.repositoryFactory;
      var mapTemplate = context.battleProcessContext.tickConstants.mapTemplate;
      var randomizer = repos.randomNumberGenerator;
      // A fresh position object is built for each draw and handed to the snake service as the
      // goal.
      var random = new LongPosition();
      var area = mapTemplate.playableArea;
      // The area is treated as centred on the origin. For a width of 4000, min = -2000 + 250 =
      // -1750 and max = -1750 + 4000 - 500 = 1750. With an odd width the integer division shifts
      // the range: a width of 4001 gives -1750 to 1751.
      long min = -(area.x / 2) + 250;
      long max = min + area.x - 500;
      // The long bounds are narrowed to int for the generator, and the draw is passed the battle
      // progress returned by GetProgress.
      random.x = randomizer.GetInRangeWithRecord(context.battleProcessContext.GetProgress(), (int)min, (int)max);
      // Same derivation for the vertical axis, using the area's y extent.
      min = -(area.y / 2) + 250;
      max = min + area.y - 500;
      random.y = randomizer.GetInRangeWithRecord(context.battleProcessContext.GetProgress(), (int)min, (int)max);
      repos.snakeService.UpdateCurrentSnakePath(context.battleProcessContext, context.snake, random);
    }
    return BehaviourReturnCode.Success;
  }
  #endregion

  #region Message methods

  public FindRandomPathActionTO Clone() {
    return new FindRandomPathActionTO(this);
  }

  public override object CloneMessage() {
    return new FindRandomPathActionTO(this);
  }

  public override bool Equals(object other) {
    return Equals(other as FindRandomPathActionTO);
  }

  public bool Equals(FindRandomPathActionTO other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (firstTime != other.firstTime) {
      return false;
    }
    if (!protobuf.Comparator.Equals<FindRandomPathActionTemplate>(template, other.template)) {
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
  /// Matches WriteSubMessageTo: it counts the tag and message size only when a template is present.
  /// </summary>
  public override int CalculateSubMessageSize() {
    int size = 0;
    if (template != null) {
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
    }
    return size;
  }

  public void MergeFrom(FindRandomPathActionTO other) {
    if (other == null) {
      return;
    }
    firstTime = other.firstTime;
    if (other.template != null) {
      if (template == null) {
        template = new FindRandomPathActionTemplate();
      }
      template.MergeFrom(other.template);
    }
  }

  /// <summary>
  /// Field 1 sets firstTime and field 100 merges into the template, which is created on first use.
  /// Other fields are skipped until the zero tag ends the loop.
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
            template = new FindRandomPathActionTemplate();
          }
          input.ReadMessage(template);
          break;
      }
    }
  }

  #endregion
}

} // end namespace snake.model
