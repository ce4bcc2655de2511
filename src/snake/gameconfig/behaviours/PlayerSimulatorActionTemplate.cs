/*
 * Configures an action node that has no settings. CreateBehaviourTO creates a runtime action
 * object that holds this template. Serialisation writes nothing, and reading skips whatever fields
 * the input holds. All non-null instances are equal and share hash 1.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class PlayerSimulatorActionTemplate : BehaviourTemplate, pb::IMessage<PlayerSimulatorActionTemplate> {
    public PlayerSimulatorActionTemplate() {
    }

    public PlayerSimulatorActionTemplate(PlayerSimulatorActionTemplate other) : this() {
    }

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // Passes this instance itself as the TO's template.
      return new snake.model.PlayerSimulatorActionTO() {template = this};
    }

    public PlayerSimulatorActionTemplate Clone() {
      return new PlayerSimulatorActionTemplate(this);
    }

    public override object CloneMessage() {
      return new PlayerSimulatorActionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as PlayerSimulatorActionTemplate);
    }

    public bool Equals(PlayerSimulatorActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // There is no state to compare, so the result is true for any non-null instance of this
      // type.
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // Fixed at 1, in line with all instances being equal.
      return hash;
    }

    /// <summary>
    /// No fields, so no bytes are written.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      // 0, matching the empty output of WriteSubMessageTo.
      return size;
    }

    public void MergeFrom(PlayerSimulatorActionTemplate other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Runs until ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            // Every field is skipped; the instance keeps no data from the input.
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
