/*
 * Describes a condition with no settings, so its protobuf body is empty and every instance carries
 * the same data. Cloning builds a new empty instance, and equality holds for any non-null instance
 * of this type. The hash is the constant 1, writing emits nothing and sizing reports 0 bytes.
 * Reading consumes and skips every field it meets.
 */
using System;
using Google.Protobuf;

namespace snake.gameconfig.behaviours{
public class EnemyTeamHasWinningAmountOfEssenceConditionTemplate : BehaviourConditionTemplate, Google.Protobuf.IMessage<EnemyTeamHasWinningAmountOfEssenceConditionTemplate> {
  public EnemyTeamHasWinningAmountOfEssenceConditionTemplate() {
  }
  public EnemyTeamHasWinningAmountOfEssenceConditionTemplate(EnemyTeamHasWinningAmountOfEssenceConditionTemplate other) : this() {
  }
  public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO()
  {
    // The runtime object is given this instance itself, not a clone.
    return new snake.model.EnemyTeamHasWinningAmountOfEssenceConditionTO
    {
      template = this,
    };
  }
  public EnemyTeamHasWinningAmountOfEssenceConditionTemplate Clone() {
    return new EnemyTeamHasWinningAmountOfEssenceConditionTemplate(this);
  }
  public override object CloneMessage() {
    return new EnemyTeamHasWinningAmountOfEssenceConditionTemplate(this);
  }
  public override bool Equals(object other) {
    return this.Equals(other as EnemyTeamHasWinningAmountOfEssenceConditionTemplate);
  }
  public bool Equals(EnemyTeamHasWinningAmountOfEssenceConditionTemplate other) {
    if (object.ReferenceEquals(other, null)) return false;
    if (object.ReferenceEquals(other, this)) return true;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    return hash;
  }
  public override void WriteSubMessageTo(CodedOutputStream output) {
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
    return size;
  }
  public void MergeFrom(EnemyTeamHasWinningAmountOfEssenceConditionTemplate other) {
    if (other == null)
      return;
  }
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    // Every field is skipped, so input that carries any fields still parses and leaves the
    // instance empty.
    while ((int) (tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
      }
    }
  }
}
}
