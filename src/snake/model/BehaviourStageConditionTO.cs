/*
 * Tests whether the behaving hero's current behaviour stage equals the stage named in a template
 * message, or differs from it when the template's not flag is set. The template is the only state.
 * It is cloned, compared, merged and encoded as length-delimited field 100, and ConditionIsMet
 * reads it together with the context's behavingHero.
 */
using System;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model {
  public class BehaviourStageConditionTO : BehaviourConditionTO, global::Google.Protobuf.IMessage<BehaviourStageConditionTO>, global::Google.Protobuf.IMessage, System.IEquatable<BehaviourStageConditionTO>, global::Google.Protobuf.IDeepCloneable<BehaviourStageConditionTO> {

    public BehaviourStageConditionTemplate template;

    public BehaviourStageConditionTO() {}

    public BehaviourStageConditionTO(BehaviourStageConditionTO other) : this() {
      template = other.template != null ? protobuf.Cloner.Clone(other.template) : null;
    }
    
    /// <summary>
    /// Requires template to be set, since it is dereferenced without a null check. With not set the
    /// result is inverted: a stage equal to template.stage yields false.
    /// </summary>
    public override bool ConditionIsMet(BehaviourContext context) {
      if (template.not) {
        return context.behavingHero.behaviourState.behaviourStage != template.stage;
      }
      return context.behavingHero.behaviourState.behaviourStage == template.stage;
    }

    public BehaviourStageConditionTO Clone() {
      return new BehaviourStageConditionTO(this);
    }

    public override object CloneMessage() {
      return new BehaviourStageConditionTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BehaviourStageConditionTO);
    }

    public bool Equals(BehaviourStageConditionTO other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(template, other.template)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (template != null) hash ^= template.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      if (template != null) {
        // Nothing is written when template is null, so decoding into a new instance leaves its
        // template null as well.
        output.WriteTag(100, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteMessage(template);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (template != null) {
        // Field 100 with wire type 2 has tag value (100 << 3) | 2 = 802, which needs two varint
        // bytes, hence the 2 added to the length-prefixed message size.
        size += 2 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
      }
      return size;
    }

    /// <summary>
    /// Merges field by field into the existing template, creating one first if this side has none;
    /// a null or template-less other leaves this unchanged.
    /// </summary>
    public void MergeFrom(BehaviourStageConditionTO other) {
      if (other == null) {
        return;
      }
      if (other.template != null) {
        if (template == null) {
          template = new BehaviourStageConditionTemplate();
        }
        template.MergeFrom(other.template);
      }
    }

    public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(global::Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          // A repeated field 100 merges into the same template instance instead of replacing it,
          // matching MergeFrom.
          case 100: {
            if (template == null) {
              template = new BehaviourStageConditionTemplate();
            }
            input.ReadMessage(template);
            break;
          }
        }
      }
    }
  }
}
