/*
 * Holds the id of a spell template for a dash action and carries it through cloning, equality,
 * hashing, runtime-object creation and protobuf field 101 as a string.
 */
using System;
using Google.Protobuf;

namespace snake.gameconfig.behaviours{
public class DashActionTemplate : BehaviourTemplate, Google.Protobuf.IMessage<DashActionTemplate> {
  /// <summary>
  /// Null means unset and is not written. An empty string is written as a tag plus a zero length,
  /// but it does not change the hash.
  /// </summary>
  public string spellTemplateId;

  public DashActionTemplate() {
  }
  public DashActionTemplate(DashActionTemplate other) : this() {
    this.spellTemplateId = other.spellTemplateId;
  }
  public override snake.model.BehaviourTO CreateBehaviourTO()
  {
    // The runtime object is given this instance itself, not a clone.
    return new snake.model.DashActionTO
    {
      template = this,
    };
  }
  public DashActionTemplate Clone() {
    return new DashActionTemplate(this);
  }
  public override object CloneMessage() {
    return new DashActionTemplate(this);
  }
  public override bool Equals(object other) {
    return this.Equals(other as DashActionTemplate);
  }
  public bool Equals(DashActionTemplate other) {
    if (object.ReferenceEquals(other, null)) return false;
    if (object.ReferenceEquals(other, this)) return true;
    if (!protobuf.Comparator.Equals<string>(this.spellTemplateId, other.spellTemplateId)) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    // Both a null and an empty id leave the hash at 1.
    if (this.spellTemplateId != null && this.spellTemplateId.Length != 0) hash ^= this.spellTemplateId.GetHashCode();
    return hash;
  }
  public override void WriteSubMessageTo(CodedOutputStream output) {
	  if (this.spellTemplateId != null) {
      // Bytes 170, 6 encode tag 810 = (101 << 3) | 2, field 101 length-delimited. This message has
      // no field 100.
      output.WriteRawTag(170, 6);
      output.WriteString(this.spellTemplateId);
    }
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
	  if (this.spellTemplateId != null) {
      size += CodedOutputStream.ComputeTagSize(101) + CodedOutputStream.ComputeStringSize(this.spellTemplateId);
    }
    return size;
  }
  public void MergeFrom(DashActionTemplate other) {
    if (other == null)
      return;
    // The id is copied even when other's is null, which clears this one's.
    this.spellTemplateId = other.spellTemplateId;
  }
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((int) (tag = input.ReadTag()) != 0) {
      // Only field 101 is read and everything else is skipped. If field 101 appears more than
      // once, the last string wins.
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 101:
          this.spellTemplateId = input.ReadString();
          break;
      }
    }
  }
}
}
