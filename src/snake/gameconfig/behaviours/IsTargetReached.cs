/*
 * Represents a behaviour node with no settings. It serialises to nothing and skips every field it
 * reads. CreateBehaviourTO builds a fresh runtime object without linking it back to this template.
 * Equality and hashing treat all instances as the same, since there is no state to tell them
 * apart.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class IsTargetReached : BehaviourTemplate, pb::IMessage<IsTargetReached> {
    public IsTargetReached() {
    }

    public IsTargetReached(IsTargetReached other) : this() {
    }

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // No template is assigned here; the runtime object is created empty and returned through its
      // base type.
      snake.model.BehaviourTO to = new snake.model.IsTargetReachedTO();
      return to;
    }

    public IsTargetReached Clone() {
      return new IsTargetReached(this);
    }

    public override object CloneMessage() {
      return new IsTargetReached(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as IsTargetReached);
    }

    public bool Equals(IsTargetReached other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Any two non-null instances compare equal.
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // A fixed hash of 1 keeps equal instances hashing alike.
      return hash;
    }

    /// <summary>
    /// Writes no bytes; CalculateSubMessageSize returns 0 to match.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(IsTargetReached other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            // Each field in the input is skipped, so nothing is kept.
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }
  
  #endregion
  
}

#endregion
