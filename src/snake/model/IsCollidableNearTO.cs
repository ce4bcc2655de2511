/*
 * A behaviour check that succeeds when at least one static collidable is found in a box built
 * around the snake's position with a configured radius. This is the opposite result sense of the
 * free-space checks: finding something means Success. The template and firstTime are the state
 * that is copied, compared, merged and protobuf-encoded.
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
  
  public class IsCollidableNearTO : global::snake.model.BehaviourTO, pb::IMessage<IsCollidableNearTO>
      , pb::IDeepCloneable<IsCollidableNearTO> {    
    
    /// <summary>
    /// Supplies the radius for the check; Behave needs it to be set.
    /// </summary>
    public snake.gameconfig.behaviours.IsCollidableNear template;

    public IsCollidableNearTO() {
    }
    
    /// <summary>
    /// Copies firstTime and takes the template from Cloner.Clone instead of sharing the reference.
    /// </summary>
    public IsCollidableNearTO(IsCollidableNearTO other) : this() {
      firstTime = other.firstTime;
      if (other.template != null) {
        template = Cloner.Clone(other.template);
      } else template = null;
    }

    /// <summary>
    /// The box is built from the snake's current position and the template radius. One or more
    /// static collisions give Success; an empty result gives Failure.
    /// </summary>
    override public BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      int radius = template.radius;
      snake.gameconfig.LongPosition myPosition = context.snake.snakePosition;
      scg::List<Collidable> collisions = context.battleProcessContext.tickConstants.staticCollisionRepository.FindCollisions(new BoundingBoxTO(myPosition, radius));
      if (collisions.Count > 0) {
        return BehaviourReturnCode.Success;
      }
      return BehaviourReturnCode.Failure;
    }

    public IsCollidableNearTO Clone() {
      return new IsCollidableNearTO(this);
    }

    override public object CloneMessage() { return Clone(); }

    override public bool Equals(object other) {
      return Equals(other as IsCollidableNearTO);
    }

    /// <summary>
    /// Equal when firstTime and the template (through Comparator.Equals) match.
    /// </summary>
    public bool Equals(IsCollidableNearTO other) {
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
    /// Writes the template as field 100 only when present; must stay in step with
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
    public void MergeFrom(IsCollidableNearTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
      if (other.template != null) {
        if (template == null) {
          template = new snake.gameconfig.behaviours.IsCollidableNear();
        }
        template.MergeFrom(other.template);
      }
    }

    /// <summary>
    /// Field 1 sets firstTime, field 100 reads into the existing template, and other fields are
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
              template = new snake.gameconfig.behaviours.IsCollidableNear();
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
