/*
 * Supplies parameterless factories that build empty action and behaviour messages through
 * protobuf.InstanceCreator, and defines ConditionalItemTO, a message that pairs an item template
 * string with a polymorphic BehaviourConditionTO. The condition always goes over the wire through
 * a PolyMessageBuilder with BehaviourConditionTOFieldReader.instance. WriteTo, CalculateSize and
 * ReadFrom must keep using that same builder and reader, or the computed size and the bytes will
 * not match.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;

namespace snake.model
{
  public class ConditionalActionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ConditionalActionTO();
    }

  }

  public class DashActionTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new DashActionTO();
    }

  }

  public class ConditionalItemTO : IMessage<ConditionalItemTO>, IEquatable<ConditionalItemTO>, IDeepCloneable<ConditionalItemTO> {
    public string itemTemplate;
    public BehaviourConditionTO condition;

    public ConditionalItemTO() {}
    /// <summary>
    /// The template string is shared, since strings are immutable, but the condition is
    /// deep-cloned, so later changes to the copy never reach other.condition.
    /// </summary>
    public ConditionalItemTO(ConditionalItemTO other) : this() {
      this.itemTemplate = other.itemTemplate;
      if (other.condition != null) {
        this.condition = protobuf.Cloner.Clone(other.condition);
      } else {
        this.condition = null;
      }
    }

    public ConditionalItemTO Clone() {
      return new ConditionalItemTO(this);
    }

    public object CloneMessage()
    {
      return new ConditionalItemTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ConditionalItemTO);
    }

    public bool Equals(ConditionalItemTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(itemTemplate, other.itemTemplate)) return false;
      if (!protobuf.Comparator.Equals(condition, other.condition)) return false;
      return true;
    }

    /// <summary>
    /// An empty template is skipped just like null, so the two hash to the same value.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 1;
      if (itemTemplate != null && itemTemplate.Length != 0) hash ^= itemTemplate.GetHashCode();
      if (condition != null) hash ^= condition.GetHashCode();
      return hash;
    }

    public void WriteTo(CodedOutputStream output) {
      // Unlike GetHashCode, an empty string is still written here; only null leaves field 1 out.
      // CalculateSize applies the same null test, so the two stay in step.
      if (itemTemplate != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteString(this.itemTemplate);
      }
      if (condition != null) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(new protobuf.PolyMessageBuilder<snake.model.BehaviourConditionTO>(condition, BehaviourConditionTOFieldReader.instance));
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (itemTemplate != null) {
        // The leading 1 is the tag byte, since field numbers 1 to 15 with any wire type fit in one
        // varint byte.
        size += 1 + CodedOutputStream.ComputeStringSize(itemTemplate);
      }
      if (condition != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<snake.model.BehaviourConditionTO>(condition, BehaviourConditionTOFieldReader.instance));
      }
      return size;
    }

    public void MergeFrom(ConditionalItemTO other) {
      if (other == null) {
        return;
      }
      // The template is overwritten even when other's is null. A null condition in other leaves
      // ours in place, and a present one replaces ours with a clone rather than being merged into
      // it.
      itemTemplate = other.itemTemplate;
      if (other.condition != null) {
        this.condition = protobuf.Cloner.Clone(other.condition);
      }
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            itemTemplate = input.ReadString();
            break;
          }
          case 2: {
            // Each occurrence of field 2 builds a new condition, which replaces any earlier one
            // instead of merging with it.
            var builder = new protobuf.PolyMessageBuilder<snake.model.BehaviourConditionTO>(model.BehaviourConditionTOFieldReader.instance);
            input.ReadMessage(builder);
            condition = builder.GetMessage();
            break;
          }
        }
      }
    }

  }

  public class DelayBehaviourTOCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new DelayBehaviourTO();
    }

  }

}
