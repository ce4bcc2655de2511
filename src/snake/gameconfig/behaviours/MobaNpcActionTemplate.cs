/*
 * Configures an action node that has no settings of its own. CreateBehaviourTO produces a runtime
 * action object that holds this template. Serialisation is empty in both directions. Every
 * instance equals every other and shares hash 1.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class MobaNpcActionTemplate : BehaviourTemplate, pb::IMessage<MobaNpcActionTemplate> {
    public MobaNpcActionTemplate() {
    }

    public MobaNpcActionTemplate(MobaNpcActionTemplate other) : this() {
    }

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // The TO's template is this instance itself, not a clone.
      return new snake.model.MobaActionTO() {template = this};
    }

    public MobaNpcActionTemplate Clone() {
      return new MobaNpcActionTemplate(this);
    }

    public override object CloneMessage() {
      return new MobaNpcActionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as MobaNpcActionTemplate);
    }

    public bool Equals(MobaNpcActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // There are no fields, so reaching this point means equal.
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // The same hash for every instance, in line with Equals.
      return hash;
    }

    /// <summary>
    /// No data, so nothing is written.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      // Must stay 0 while WriteSubMessageTo writes nothing.
      return size;
    }

    public void MergeFrom(MobaNpcActionTemplate other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The field number is computed but has no case to match, so every field falls to default.
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            input.SkipLastField();
            // Fields are consumed and discarded; the instance is unchanged by the read.
            break;
          }
        }
      }
    }
  }
  
  #endregion
  
}

#endregion
