/*
 * A behaviour check that succeeds only when no static collidable lies within a configured distance
 * ahead of the snake along its current facing. It differs from FreeSpaceCheckerActionTO only in
 * taking the direction from the snake instead of the template. The template and firstTime are the
 * state that is copied, compared, merged and protobuf-encoded.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using protobuf;
using snake.gameconfig.behaviours;
namespace snake.model {

  #region Messages
  
  public class IsCurrentDirectionFreeTO : global::snake.model.BehaviourTO, pb::IMessage<IsCurrentDirectionFreeTO>
      , pb::IDeepCloneable<IsCurrentDirectionFreeTO> {    
    
    /// <summary>
    /// Supplies only the look-ahead distance; the direction comes from the snake each tick.
    /// </summary>
    public snake.gameconfig.behaviours.IsCurrentDirectionFree template;

    public IsCurrentDirectionFreeTO() {
    }
    
    /// <summary>
    /// Copies firstTime and takes the template from Cloner.Clone instead of sharing the reference.
    /// </summary>
    public IsCurrentDirectionFreeTO(IsCurrentDirectionFreeTO other) : this() {
      firstTime = other.firstTime;
      if (other.template != null) {
        template = Cloner.Clone(other.template);
      } else template = null;
    }

    /// <summary>
    /// Because the facing is read on every call, the same template checks a different direction
    /// after the snake turns. The loop returns Failure on the first collision found; Success means
    /// the result list was empty. The 1000L argument is passed through unchanged.
    /// </summary>
    override public BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      int dist = template.distance;
      BoundingBoxTO box = new BoundingBoxTO(context.snake.snakePosition, context.snake.facing, dist, 1000L);
      scg::List<Collidable> collisions = context.battleProcessContext.tickConstants.staticCollisionRepository.FindCollisions(box);
      foreach (Collidable input in collisions) {
        return BehaviourReturnCode.Failure;
      }
      return BehaviourReturnCode.Success;
    }

    public IsCurrentDirectionFreeTO Clone() {
      return new IsCurrentDirectionFreeTO(this);
    }

    override public object CloneMessage() { return Clone(); }

    override public bool Equals(object other) {
      return Equals(other as IsCurrentDirectionFreeTO);
    }

    /// <summary>
    /// Equal when firstTime and the template (through Comparator.Equals) match.
    /// </summary>
    public bool Equals(IsCurrentDirectionFreeTO other) {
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
    /// Writes the template as field 100 only when present; must match CalculateSubMessageSize.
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
    public void MergeFrom(IsCurrentDirectionFreeTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.IsCurrentDirectionFree();
        }
        template.MergeFrom(other.template);
      }
    }

    /// <summary>
    /// Field 1 sets firstTime, field 100 reads into the existing template, and unknown fields are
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
              template = new snake.gameconfig.behaviours.IsCurrentDirectionFree();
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
