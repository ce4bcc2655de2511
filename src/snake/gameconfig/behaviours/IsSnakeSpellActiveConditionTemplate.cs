/*
 * Describes a condition node that has no settings. Serialisation writes nothing, sizing reports 0,
 * and reading consumes and discards every field it finds. Its only working member is
 * CreateBehaviourConditionTO, which hands this template to a new runtime condition object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class IsSnakeSpellActiveConditionTemplate : BehaviourConditionTemplate, pb::IMessage<IsSnakeSpellActiveConditionTemplate> {
    public IsSnakeSpellActiveConditionTemplate() {
    }

    public IsSnakeSpellActiveConditionTemplate(IsSnakeSpellActiveConditionTemplate other) : this() {
    }

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      // Passes this instance itself as the TO's template.
      return new snake.model.IsSnakeSpellActiveConditionTO() {template = this};
    }

    public IsSnakeSpellActiveConditionTemplate Clone() {
      return new IsSnakeSpellActiveConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new IsSnakeSpellActiveConditionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as IsSnakeSpellActiveConditionTemplate);
    }

    public bool Equals(IsSnakeSpellActiveConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no fields to compare, any two non-null instances are equal.
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // A constant hash, consistent with every instance being equal to every other.
      return hash;
    }

    /// <summary>
    /// Nothing is emitted, which matches the 0 from CalculateSubMessageSize.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(IsSnakeSpellActiveConditionTemplate other) {
      if (other == null) {
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            // Every field is skipped, so input carrying fields still yields an empty instance.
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
