/*
 * Wraps one nested condition, of any subtype of BehaviourConditionTemplate, and serialises it as a
 * length-delimited protobuf field 100. Writing and reading both go through
 * protobuf.PolyMessageBuilder with BehaviourConditionTemplateFieldReader.instance, so the two
 * sides must keep using the same reader. CreateBehaviourConditionTO builds the nested condition's
 * TO and puts it inside a NotConditionTO. A null condition is left off the wire and stays null
 * after reading.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class NotConditionTemplate : BehaviourConditionTemplate, pb::IMessage<NotConditionTemplate> {
    public NotConditionTemplate() {
    }

    public NotConditionTemplate(NotConditionTemplate other) : this() {
      if (other.condition != null) {
        // The copy gets the result of protobuf.Cloner.Clone rather than the source's reference.
        condition = protobuf.Cloner.Clone(other.condition);
      } else {
        condition = null;
      }
    }

    /// <summary>
    /// May be null; serialisation and equality handle that, but CreateBehaviourConditionTO does
    /// not.
    /// </summary>
    public BehaviourConditionTemplate condition;

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      // Builds the child TO first. A null condition throws NullReferenceException here, so it must
      // be set before conversion.
      return new snake.model.NotConditionTO() {template = this, condition = condition.CreateBehaviourConditionTO()};
    }

    public NotConditionTemplate Clone() {
      return new NotConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new NotConditionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as NotConditionTemplate);
    }

    public bool Equals(NotConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The nested comparison is delegated to protobuf.Comparator.Equals.
      if (!protobuf.Comparator.Equals(condition, other.condition)) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // A null condition leaves the hash at 1; otherwise it is folded in with XOR.
      if (condition != null) hash ^= condition.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (condition != null) {
        // The bytes 162 and 6 give 34 + 768 = 802, which is field 100 with wire type 2
        // (length-delimited). This matches case 100 in ReadFrom.
        output.WriteRawTag(162, 6);
        output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(condition, BehaviourConditionTemplateFieldReader.instance));
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (condition != null) {
        // ComputeMessageSize covers the length prefix and the body, and 2 more bytes cover the
        // tag.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(condition, BehaviourConditionTemplateFieldReader.instance));
      }
      return size;
    }

    public void MergeFrom(NotConditionTemplate other) {
      if (other == null) {
        return;
      }
      if (other.condition != null) {
        // Only a non-null condition in other replaces the current one; a null one leaves it
        // unchanged.
        condition = protobuf.Cloner.Clone(other.condition);
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            input.SkipLastField();
            break;
          }
          case 100: {
            // The builder is filled by ReadMessage, and GetMessage then returns the rebuilt
            // condition. A repeated field 100 keeps the last one.
            var value = new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(BehaviourConditionTemplateFieldReader.instance);
            input.ReadMessage(value);
            condition = value.GetMessage();
            break;
          }
        }
      }
    }
  }
  
  #endregion
  
}

#endregion
