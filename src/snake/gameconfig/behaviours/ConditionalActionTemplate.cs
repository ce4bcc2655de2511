/*
 * Pairs a condition template with a behaviour template and carries both through cloning, equality,
 * hashing and protobuf encoding as nested messages at fields 100 and 101. Each part is typed by
 * its base class, so writing, sizing and reading wrap it in a PolyMessageBuilder with the matching
 * field reader instance. CreateBehaviourTO builds a runtime object by asking each part for its own
 * runtime object.
 */
using System;
using Google.Protobuf;

namespace snake.gameconfig.behaviours{
public class ConditionalActionTemplate : BehaviourTemplate, Google.Protobuf.IMessage<ConditionalActionTemplate> {
  /// <summary>
  /// Either part may be null. Null parts are skipped in writing, sizing, hashing and merging, and
  /// the copy constructor keeps them null.
  /// </summary>
  public BehaviourConditionTemplate conditionTemplate;
  public BehaviourTemplate behaviourTemplate;

  public ConditionalActionTemplate() {
  }
  public ConditionalActionTemplate(ConditionalActionTemplate other) : this() {
    // A part is cloned through Cloner only when present; a null part stays null instead of being
    // passed to Cloner.
    this.conditionTemplate = other.conditionTemplate == null ? null : protobuf.Cloner.Clone<BehaviourConditionTemplate>(other.conditionTemplate);
    this.behaviourTemplate = other.behaviourTemplate == null ? null : protobuf.Cloner.Clone<BehaviourTemplate>(other.behaviourTemplate);
  }
  public override snake.model.BehaviourTO CreateBehaviourTO()
  {
    // Both parts must be set before this is called, because each is dereferenced without a null
    // check to build the nested runtime objects.
    return new snake.model.ConditionalActionTO
    {
      condition = conditionTemplate.CreateBehaviourConditionTO(),
      behaviour = behaviourTemplate.CreateBehaviourTO(),
    };
  }
  public ConditionalActionTemplate Clone() {
    return new ConditionalActionTemplate(this);
  }
  public override object CloneMessage() {
    return new ConditionalActionTemplate(this);
  }
  public override bool Equals(object other) {
    return this.Equals(other as ConditionalActionTemplate);
  }
  public bool Equals(ConditionalActionTemplate other) {
    if (object.ReferenceEquals(other, null)) return false;
    if (object.ReferenceEquals(other, this)) return true;
    if (!protobuf.Comparator.Equals<BehaviourConditionTemplate>(this.conditionTemplate, other.conditionTemplate)) return false;
    if (!protobuf.Comparator.Equals<BehaviourTemplate>(this.behaviourTemplate, other.behaviourTemplate)) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    // A null part leaves the hash unchanged, so an instance with both parts null hashes to 1.
    if (this.conditionTemplate != null) hash ^= this.conditionTemplate.GetHashCode();
    if (this.behaviourTemplate != null) hash ^= this.behaviourTemplate.GetHashCode();
    return hash;
  }
  public override void WriteSubMessageTo(CodedOutputStream output) {
    if (this.conditionTemplate != null) {
      // Bytes 162, 6 encode tag 802 = (100 << 3) | 2, field 100 as length-delimited; 170, 6 below
      // is 810 for field 101. The builder pairs the part with its field reader so the stream can
      // write the part as a nested message.
      output.WriteRawTag(162, 6);
      output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(this.conditionTemplate, BehaviourConditionTemplateFieldReader.instance));
    }
    if (this.behaviourTemplate != null) {
      output.WriteRawTag(170, 6);
      output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourTemplate>(this.behaviourTemplate, BehaviourTemplateFieldReader.instance));
    }
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
    if (this.conditionTemplate != null) {
      // Each part is wrapped in a new builder here, exactly as the write does, so the counted
      // bytes match the written ones. Any change on one side needs the same change on the other.
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(this.conditionTemplate, BehaviourConditionTemplateFieldReader.instance));
    }
    if (this.behaviourTemplate != null) {
      size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourTemplate>(this.behaviourTemplate, BehaviourTemplateFieldReader.instance));
    }
    return size;
  }
  public void MergeFrom(ConditionalActionTemplate other) {
    if (other == null)
      return;
    // A present part in other replaces this one with a clone. A null part in other leaves the
    // current value untouched, whereas the copy constructor would carry the null over.
    if (other.conditionTemplate != null)
      this.conditionTemplate = protobuf.Cloner.Clone<BehaviourConditionTemplate>(other.conditionTemplate);
    if (other.behaviourTemplate != null)
      this.behaviourTemplate = protobuf.Cloner.Clone<BehaviourTemplate>(other.behaviourTemplate);
  }
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((int) (tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 100:
          // A fresh builder, given only the field reader, is filled by ReadMessage from the nested
          // bytes. GetMessage then returns the parsed part, which replaces any earlier value.
          protobuf.PolyMessageBuilder<BehaviourConditionTemplate> polyMessageBuilder1 = new protobuf.PolyMessageBuilder<BehaviourConditionTemplate>(BehaviourConditionTemplateFieldReader.instance);
          input.ReadMessage(polyMessageBuilder1);
          this.conditionTemplate = polyMessageBuilder1.GetMessage();
          break;
        case 101:
          protobuf.PolyMessageBuilder<BehaviourTemplate> polyMessageBuilder2 = new protobuf.PolyMessageBuilder<BehaviourTemplate>(BehaviourTemplateFieldReader.instance);
          input.ReadMessage(polyMessageBuilder2);
          this.behaviourTemplate = polyMessageBuilder2.GetMessage();
          break;
      }
    }
  }
}
}
