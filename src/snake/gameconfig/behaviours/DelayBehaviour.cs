/*
 * Wraps another behaviour template with a delay count and carries the pair through cloning,
 * equality, hashing and protobuf encoding at fields 1 and 2. The inner behaviour is typed by its
 * base class, so it is written, sized and read as a nested message through a PolyMessageBuilder
 * with the shared field reader. CreateBehaviourTO builds a runtime object that holds this template
 * and the inner behaviour's own runtime object.
 */
using System;
using Google.Protobuf;

namespace snake.gameconfig.behaviours{
public class DelayBehaviour : BehaviourTemplate, Google.Protobuf.IMessage<DelayBehaviour> {
  public int delayTimes;
  /// <summary>
  /// May be null. A null inner behaviour is skipped in writing, sizing and hashing, and the copy
  /// constructor keeps it null.
  /// </summary>
  public BehaviourTemplate behaviour;

  public DelayBehaviour() {
  }
  public DelayBehaviour(DelayBehaviour other) : this() {
    this.delayTimes = other.delayTimes;
    this.behaviour = other.behaviour == null ? null : protobuf.Cloner.Clone<BehaviourTemplate>(other.behaviour);
  }
  public override snake.model.BehaviourTO CreateBehaviourTO()
  {
    // behaviour must be set before this is called, because it is dereferenced directly to build
    // the inner runtime object.
    return new snake.model.DelayBehaviourTO
    {
      template = this,
      behaviour = behaviour.CreateBehaviourTO(),
    };
  }
  public DelayBehaviour Clone() {
    return new DelayBehaviour(this);
  }
  public override object CloneMessage() {
    return new DelayBehaviour(this);
  }
  public override bool Equals(object other) {
    return this.Equals(other as DelayBehaviour);
  }
  public bool Equals(DelayBehaviour other) {
    if (object.ReferenceEquals(other, null)) return false;
    if (object.ReferenceEquals(other, this)) return true;
    if (this.delayTimes != other.delayTimes) return false;
    if (!protobuf.Comparator.Equals<BehaviourTemplate>(this.behaviour, other.behaviour)) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    if (this.delayTimes != 0) hash ^= this.delayTimes.GetHashCode();
    if (this.behaviour != null) hash ^= this.behaviour.GetHashCode();
    return hash;
  }
  public override void WriteSubMessageTo(CodedOutputStream output) {
	  if (this.delayTimes != 0) {
      // Tag byte 8 is (1 << 3) | 0, field 1 as a varint, and 18 below is (2 << 3) | 2, field 2
      // length-delimited. Each fits in one byte because the field numbers are below 16.
      output.WriteRawTag(8);
      output.WriteInt32(this.delayTimes);
    }
	  if (this.behaviour != null) {
      output.WriteRawTag(18);
      output.WriteMessage(new protobuf.PolyMessageBuilder<BehaviourTemplate>(this.behaviour, BehaviourTemplateFieldReader.instance));
    }
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
	  if (this.delayTimes != 0) {
      size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(this.delayTimes);
    }
	  if (this.behaviour != null) {
      // The inner behaviour is sized through a new builder, just like the write, so the length
      // counted here matches the nested bytes written. For example, a delay of 3 with no inner
      // behaviour is 1 + 1 = 2 bytes.
      size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<BehaviourTemplate>(this.behaviour, BehaviourTemplateFieldReader.instance));
    }
    return size;
  }
  public void MergeFrom(DelayBehaviour other) {
    if (other == null)
      return;
    // delayTimes is always taken from other, even when it is 0.
    this.delayTimes = other.delayTimes;
    // A null inner behaviour in other leaves the current one in place, while a present one
    // replaces it with a clone.
    if (other.behaviour != null)
      this.behaviour = protobuf.Cloner.Clone<BehaviourTemplate>(other.behaviour);
  }
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((int) (tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 1:
          this.delayTimes = input.ReadInt32();
          break;
        case 2:
          // The builder is filled from the nested bytes, and GetMessage returns the parsed inner
          // behaviour, which replaces any earlier one.
          protobuf.PolyMessageBuilder<BehaviourTemplate> polyMessageBuilder = new protobuf.PolyMessageBuilder<BehaviourTemplate>(BehaviourTemplateFieldReader.instance);
          input.ReadMessage(polyMessageBuilder);
          this.behaviour = polyMessageBuilder.GetMessage();
          break;
      }
    }
  }
}
}
