/*
 * Evaluates a logical AND over a list of child behaviour conditions, and carries that list through
 * cloning, equality, merging and binary encoding. The children are written and read as one
 * repeated length-delimited field 1. They are decoded polymorphically through
 * BehaviourConditionTOFieldReader, so each entry comes back as its own condition subtype before
 * ConditionIsMet asks each child in list order.
 */
using System;
using System.Collections.Generic;
using snake.gameconfig.behaviours;

namespace snake.model {
  public class AndConditionTO : BehaviourConditionTO, global::Google.Protobuf.IMessage<AndConditionTO>, global::Google.Protobuf.IMessage, System.IEquatable<AndConditionTO>, global::Google.Protobuf.IDeepCloneable<AndConditionTO> {

    /// <summary>
    /// Field metadata for the repeated field 1; the polymorphic codec lets entries of different
    /// condition subclasses share one field.
    /// </summary>
    public static protobuf.FieldMeta<BehaviourConditionTO> conditionMeta = new protobuf.FieldMeta<BehaviourConditionTO>(false, 1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<BehaviourConditionTO>(BehaviourConditionTOFieldReader.instance));
    public System.Collections.Generic.List<BehaviourConditionTO> condition = new System.Collections.Generic.List<BehaviourConditionTO>();

    public AndConditionTO() {}

    public AndConditionTO(AndConditionTO other) : this() {
      condition = protobuf.Cloner.Clone(other.condition);
    }

    /// <summary>
    /// Stops at the first child that is not met, so later children are not evaluated: for [met, not
    /// met, X] it returns false without calling X. An empty list yields true.
    /// </summary>
    public override bool ConditionIsMet(BehaviourContext context) {
      for (int i = 0; i < condition.Count; i++) {
        if (!condition[i].ConditionIsMet(context)) return false;
      }

      return true;
    }

    public AndConditionTO Clone() {
      return new AndConditionTO(this);
    }

    public override object CloneMessage() {
      return new AndConditionTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as AndConditionTO);
    }

    public bool Equals(AndConditionTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(condition, other.condition)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= protobuf.Comparator.GetHashCode(condition);
      return hash;
    }

    public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, conditionMeta, condition);
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(conditionMeta, condition);
      return size;
    }

    /// <summary>
    /// Appends the other message's condition objects to this list rather than replacing it, so both
    /// messages then refer to the same child instances; a null argument is ignored.
    /// </summary>
    public void MergeFrom(AndConditionTO other) {
      if (other == null) {
        return;
      }
      condition.AddRange(other.condition);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0. Each field 1 entry is appended without clearing the list
    /// first, and any other field number is skipped.
    /// </summary>
    public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            protobuf.FieldCodec.ReadInto(input, conditionMeta, v => condition.Add(v));
            break;
          }
        }
      }
    }
  }

}
