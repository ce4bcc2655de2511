/*
 * Holds a list of nested conditions, each any subtype of BehaviourConditionTemplate, stored as
 * repeated protobuf field 100. The static conditionMeta tells protobuf.FieldCodec how to write,
 * size and read the entries, so those three paths stay in step. CreateBehaviourConditionTO turns
 * each entry into its own TO and collects them, in list order, into one OrConditionTO. MergeFrom
 * and ReadFrom append to the list rather than replacing it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class OrConditionTemplate : BehaviourConditionTemplate, pb::IMessage<OrConditionTemplate> {
    public OrConditionTemplate() {
    }

    public OrConditionTemplate(OrConditionTemplate other) : this() {
      // The list comes from protobuf.Cloner.Clone on other's list rather than being shared.
      condition = protobuf.Cloner.Clone(other.condition);
    }

    /// <summary>
    /// Shared by all instances and used by WriteTo, CalculateSize and ReadInto alike. It fixes
    /// field number 100, the length-delimited wire type and the polymorphic codec.
    /// </summary>
    public static protobuf.FieldMeta<BehaviourConditionTemplate> conditionMeta = new protobuf.FieldMeta<BehaviourConditionTemplate>(false, 100, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourConditionTemplate>(BehaviourConditionTemplateFieldReader.instance));
    /// <summary>
    /// Starts as an empty list, so it is non-null on a new instance.
    /// </summary>
    public scg::List<BehaviourConditionTemplate> condition = new scg::List<BehaviourConditionTemplate>();

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      // No template is assigned to this TO; only the child conditions are carried over.
      snake.model.OrConditionTO behaviour = new snake.model.OrConditionTO();
      for (int i = 0; i < condition.Count; i++) {
        // With entries A and B, the TO holds A's TO then B's TO. A null entry throws here.
        behaviour.condition.Add(condition[i].CreateBehaviourConditionTO());
      }
      return behaviour;
    }

    public OrConditionTemplate Clone() {
      return new OrConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new OrConditionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as OrConditionTemplate);
    }

    public bool Equals(OrConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Comparison of the two lists is delegated to protobuf.Comparator.Equals.
      if (!protobuf.Comparator.Equals(condition, other.condition)) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      hash ^= condition.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, conditionMeta, condition);
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(conditionMeta, condition);
      return size;
    }

    public void MergeFrom(OrConditionTemplate other) {
      if (other == null) {
        return;
      }
      // Appends other's entries after the existing ones: merging [A] into [B] gives [B, A].
      condition.AddRange(other.condition);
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
            // Each decoded entry is appended, so repeated records add up in stream order. Reading
            // into a non-empty instance extends its list.
            protobuf.FieldCodec.ReadInto(input, conditionMeta, (BehaviourConditionTemplate v) => {condition.Add(v);});
            break;
          }
        }
      }
    }
  }
  
  #endregion
  
}

#endregion
