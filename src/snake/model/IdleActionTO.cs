/*
 * A behaviour that does nothing and always reports Success, so it can fill a slot that must
 * succeed. Its only state is the inherited firstTime, which is copied, compared, merged and read
 * from field 1.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using protobuf;
namespace snake.model {

  #region Messages
  
  public class IdleActionTO : global::snake.model.BehaviourTO, pb::IMessage<IdleActionTO>
      , pb::IDeepCloneable<IdleActionTO> {
    public IdleActionTO() {
    }

    public IdleActionTO(IdleActionTO other) : this() {
      firstTime = other.firstTime;
    }

    /// <summary>
    /// Ignores the context and reactor entirely; no game state changes.
    /// </summary>
    override public BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor) {
      return BehaviourReturnCode.Success;
    }

    public IdleActionTO Clone() {
      return new IdleActionTO(this);
    }

    override public object CloneMessage() { return Clone(); }

    override public bool Equals(object other) {
      return Equals(other as IdleActionTO);
    }

    public bool Equals(IdleActionTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (firstTime != other.firstTime) return false;
      return true;
    }

    override public int GetHashCode() {
      int hash = 1;
      if (firstTime == false) hash ^= firstTime.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes no fields of its own and reports size 0, keeping CalculateSubMessageSize consistent
    /// with it.
    /// </summary>
    override public void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    override public int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    /// <summary>
    /// Only firstTime exists to merge; a null source leaves this object unchanged.
    /// </summary>
    public void MergeFrom(IdleActionTO other) {
      if (other == null) {
        return;
      }
      firstTime = other.firstTime;
    }

    /// <summary>
    /// Reads field 1 into firstTime and skips every other field, so data written for richer
    /// behaviours still parses.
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
        }
      }
    }
  }
  #endregion
}

#endregion Designer generated code
