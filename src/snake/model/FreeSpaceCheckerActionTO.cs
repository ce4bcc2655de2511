/*
 * A behaviour check that succeeds only when no static collidable lies within a box projected from
 * the snake's position in a configured direction. The direction and distance come from the
 * template. The template, together with firstTime, is also the only state copied, compared, merged
 * and protobuf-encoded.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using snake.gameconfig.behaviours;
using protobuf;
namespace snake.model {

  #region Messages
  
  public class FreeSpaceCheckerActionTO : global::snake.model.BehaviourTO, pb::IMessage<FreeSpaceCheckerActionTO>
      , pb::IDeepCloneable<FreeSpaceCheckerActionTO> {    
    
    /// <summary>
    /// Supplies the direction and distance for the check; Behave reads it without a fallback, so it
    /// must be present.
    /// </summary>
    public snake.gameconfig.behaviours.FreeSpaceChecker template;

    public FreeSpaceCheckerActionTO() {
    }
    
    /// <summary>
    /// Copies firstTime and takes the template from Cloner.Clone instead of sharing the reference.
    /// </summary>
    public FreeSpaceCheckerActionTO(FreeSpaceCheckerActionTO other) : this() {
      firstTime = other.firstTime;
      if (other.template != null) {
        template = Cloner.Clone(other.template);
      } else template = null;
    }

    /// <summary>
    /// The box starts at the snake's position and extends toward the template direction for the
    /// template distance; the 1000L argument is passed through unchanged. The loop returns Failure
    /// on the first collision found, so Success means the result list was empty.
    /// </summary>
    override public BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      snake.gameconfig.Direction direction = template.direction;
      int distance = template.distance;
      BoundingBoxTO checkBox = new BoundingBoxTO(context.snake.snakePosition, direction, distance, 1000L);
      scg::List<Collidable> collisions = context.battleProcessContext.tickConstants.staticCollisionRepository.FindCollisions(checkBox);
      foreach (Collidable collision in collisions) {
        return BehaviourReturnCode.Failure;
      }
      return BehaviourReturnCode.Success;
    }

    public FreeSpaceCheckerActionTO Clone() {
      return new FreeSpaceCheckerActionTO(this);
    }

    override public object CloneMessage() { return Clone(); }

    override public bool Equals(object other) {
      return Equals(other as FreeSpaceCheckerActionTO);
    }

    /// <summary>
    /// Equal when firstTime and the template (through Comparator.Equals) match.
    /// </summary>
    public bool Equals(FreeSpaceCheckerActionTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      if (!Comparator.Equals(template, other.template)) return false;
      return true;
    }

    override public int GetHashCode() {
      int hash = 1;
      if (firstTime == false) hash ^= firstTime.GetHashCode();
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Only the template is written, as field 100, and only when present; size must match
    /// CalculateSubMessageSize.
    /// </summary>
    override public void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (template != null) {
        output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
    }

    override public int CalculateSubMessageSize() {
      int size = 0;
      if (template != null) {
        size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeMessageSize(template);
      }
      return size;
    }

    /// <summary>
    /// Overwrites firstTime and merges the template into the existing one or a new one.
    /// </summary>
    public void MergeFrom(FreeSpaceCheckerActionTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.FreeSpaceChecker();
        }
        template.MergeFrom(other.template);
      }
    }

    /// <summary>
    /// Field 1 sets firstTime, field 100 reads into the existing template, and any other field is
    /// skipped.
    /// </summary>
    override public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            firstTime = input.ReadBool();
            break;
          }
          case 100: {
            if (template == null) {
              template = new snake.gameconfig.behaviours.FreeSpaceChecker();
            }
            input.ReadMessage(template);
            break;
          }
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
