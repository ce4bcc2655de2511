/*
 * Holds a single health percentage for a tower condition and carries it through cloning, equality,
 * hashing, runtime-object creation and protobuf field 100 as an int32 varint.
 */
using System;
using Google.Protobuf;

namespace snake.gameconfig.behaviours{
public class ClosestEnemyTowerIsWeakConditionTemplate : BehaviourConditionTemplate, Google.Protobuf.IMessage<ClosestEnemyTowerIsWeakConditionTemplate> {
  /// <summary>
  /// Zero is the default. At 0 the field is left off the wire and out of both the size and the
  /// hash. A read that never sees field 100 keeps 0, so zero still round-trips.
  /// </summary>
  public int healthPercentage;

  public ClosestEnemyTowerIsWeakConditionTemplate() {
  }
  public ClosestEnemyTowerIsWeakConditionTemplate(ClosestEnemyTowerIsWeakConditionTemplate other) : this() {
    this.healthPercentage = other.healthPercentage;
  }
  public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO()
  {
    // The runtime object is given this instance itself, not a clone.
    return new snake.model.ClosestEnemyTowerIsWeakConditionTO
    {
      template = this,
    };
  }
  public ClosestEnemyTowerIsWeakConditionTemplate Clone() {
    return new ClosestEnemyTowerIsWeakConditionTemplate(this);
  }
  public override object CloneMessage() {
    return new ClosestEnemyTowerIsWeakConditionTemplate(this);
  }
  public override bool Equals(object other) {
    return this.Equals(other as ClosestEnemyTowerIsWeakConditionTemplate);
  }
  public bool Equals(ClosestEnemyTowerIsWeakConditionTemplate other) {
    if (object.ReferenceEquals(other, null)) return false;
    if (object.ReferenceEquals(other, this)) return true;
    if (this.healthPercentage != other.healthPercentage) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    if (this.healthPercentage != 0) hash ^= this.healthPercentage.GetHashCode();
    return hash;
  }
  public override void WriteSubMessageTo(CodedOutputStream output) {
	  if (this.healthPercentage != 0) {
      // Bytes 160, 6 encode tag 800 = (100 << 3) | 0, field 100 as a varint. ComputeTagSize(100)
      // in the size method counts those same two bytes.
      output.WriteRawTag(160, 6);
      output.WriteInt32(this.healthPercentage);
    }
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
	  if (this.healthPercentage != 0) {
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(this.healthPercentage);
    }
    return size;
  }
  public void MergeFrom(ClosestEnemyTowerIsWeakConditionTemplate other) {
    if (other == null)
      return;
    // The percentage is taken from other even when it is 0.
    this.healthPercentage = other.healthPercentage;
  }

  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    // Fields other than 100 are skipped. If field 100 appears more than once, the last value wins.
    while ((int) (tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 100:
          this.healthPercentage = input.ReadInt32();
          break;
      }
    }
  }
}
}
