/*
 * Reports whether the snake should pick a new path because the end of its current path lies
 * farther from it than an acceptable distance. ConditionIsMet reads the snake's pathPoints,
 * snakePosition and lastChangePathPointsTick together with the battle tick from the context. It
 * applies a fixed cool-down after each path change. Only the template is cloned, compared, merged
 * and serialized, as field 100.
 */
using System;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model {
  public class CurrentPathFinalLocationIsNotNearbyConditionTO : BehaviourConditionTO, global::Google.Protobuf.IMessage<CurrentPathFinalLocationIsNotNearbyConditionTO>, global::Google.Protobuf.IMessage, System.IEquatable<CurrentPathFinalLocationIsNotNearbyConditionTO>, global::Google.Protobuf.IDeepCloneable<CurrentPathFinalLocationIsNotNearbyConditionTO> {

    public CurrentPathFinalLocationIsNotNearbyConditionTemplate template;

    /// <summary>
    /// Cool-down in ticks after a path change. It is not serialized or compared, and every
    /// instance, copies included, starts with 20 from this initializer.
    /// </summary>
    private int tickIntervalBetweenChangingPaths = 20;

    public CurrentPathFinalLocationIsNotNearbyConditionTO() {}

    public CurrentPathFinalLocationIsNotNearbyConditionTO(CurrentPathFinalLocationIsNotNearbyConditionTO other) : this() {
      template = other.template != null ? protobuf.Cloner.Clone(other.template) : null;
    }

    public override bool ConditionIsMet(BehaviourContext context) {
      var pathPoints = context.snake.pathPoints;
      var currentTick = context.battleProcessContext.progress.tickNum;
      // The empty path is checked before the cool-down, so the condition holds even on the tick
      // right after a change that left no points.
      if (pathPoints.Count == 0) return true;
      // With lastChangePathPointsTick 100 the condition is false through tick 119; only from tick
      // 120 on does the distance test run.
      if (currentTick < context.snake.lastChangePathPointsTick + tickIntervalBetweenChangingPaths) return false;
      
      // Requires template to be set. Compares the last path point with the snake's position; a
      // distance exactly equal to acceptableDistance counts as nearby and returns false.
      return LongPosition.Distance(pathPoints[pathPoints.Count - 1], context.snake.snakePosition) > template.acceptableDistance;
    }

    public CurrentPathFinalLocationIsNotNearbyConditionTO Clone() {
      return new CurrentPathFinalLocationIsNotNearbyConditionTO(this);
    }

    public override object CloneMessage() {
      return new CurrentPathFinalLocationIsNotNearbyConditionTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as CurrentPathFinalLocationIsNotNearbyConditionTO);
    }

    public bool Equals(CurrentPathFinalLocationIsNotNearbyConditionTO other) {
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
        // Two bytes for the field 100 tag plus the length-prefixed size of the template.
        size += 2 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
      }
      return size;
    }

    public void MergeFrom(CurrentPathFinalLocationIsNotNearbyConditionTO other) {
      if (other == null) {
        return;
      }
      if (other.template != null) {
        if (template == null) {
          template = new CurrentPathFinalLocationIsNotNearbyConditionTemplate();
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
              template = new CurrentPathFinalLocationIsNotNearbyConditionTemplate();
            }
            input.ReadMessage(template);
            break;
          }
        }
      }
    }
  }

}
