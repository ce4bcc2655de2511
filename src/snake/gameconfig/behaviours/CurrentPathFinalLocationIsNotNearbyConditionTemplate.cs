/*
 * Holds a single distance setting for a path condition and carries it through cloning, equality,
 * hashing, runtime-object creation and protobuf field 100 as an int32 varint. WriteSubMessageTo
 * and CalculateSubMessageSize skip the field on the same test, so the reported size matches the
 * bytes written.
 */
using System;
using Google.Protobuf;

namespace snake.gameconfig.behaviours{
public class CurrentPathFinalLocationIsNotNearbyConditionTemplate : BehaviourConditionTemplate, Google.Protobuf.IMessage<CurrentPathFinalLocationIsNotNearbyConditionTemplate> {
  /// <summary>
  /// Zero is the default. It is left off the wire and out of the hash, and a read that lacks field
  /// 100 leaves it at 0.
  /// </summary>
  public int acceptableDistance;

  public CurrentPathFinalLocationIsNotNearbyConditionTemplate() {
  }
  public CurrentPathFinalLocationIsNotNearbyConditionTemplate(CurrentPathFinalLocationIsNotNearbyConditionTemplate other) : this() {
    this.acceptableDistance = other.acceptableDistance;
  }
  public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO()
  {
    // The runtime object is given this instance itself, not a clone.
    return new snake.model.CurrentPathFinalLocationIsNotNearbyConditionTO
    {
      template = this,
    };
  }
  public CurrentPathFinalLocationIsNotNearbyConditionTemplate Clone() {
    return new CurrentPathFinalLocationIsNotNearbyConditionTemplate(this);
  }
  public override object CloneMessage() {
    return new CurrentPathFinalLocationIsNotNearbyConditionTemplate(this);
  }
  public override bool Equals(object other) {
    return this.Equals(other as CurrentPathFinalLocationIsNotNearbyConditionTemplate);
  }
  public bool Equals(CurrentPathFinalLocationIsNotNearbyConditionTemplate other) {
    if (object.ReferenceEquals(other, null)) return false;
    if (object.ReferenceEquals(other, this)) return true;
    if (this.acceptableDistance != other.acceptableDistance) return false;
    return true;
  }
  public override int GetHashCode() {
    int hash = 1;
    // For example, acceptableDistance 5 gives a hash of 1 ^ 5 = 4, while 0 leaves the hash at 1.
    if (this.acceptableDistance != 0) hash ^= this.acceptableDistance.GetHashCode();
    return hash;
  }
  public override void WriteSubMessageTo(CodedOutputStream output) {
	  if (this.acceptableDistance != 0) {
      // Bytes 160, 6 encode tag 800 = (100 << 3) | 0, which is field 100 with the varint wire
      // type.
      output.WriteRawTag(160, 6);
      output.WriteInt32(this.acceptableDistance);
    }
  }
  public override int CalculateSubMessageSize() {
    int size = 0;
	  if (this.acceptableDistance != 0) {
      // A distance of 5 counts 2 tag bytes plus 1 value byte, 3 in all. A negative int32 is sized
      // as a ten-byte varint, so -1 totals 12 bytes.
      size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeInt32Size(this.acceptableDistance);
    }
    return size;
  }
  public void MergeFrom(CurrentPathFinalLocationIsNotNearbyConditionTemplate other) {
    if (other == null)
      return;
    // The distance is copied even when other's value is 0.
    this.acceptableDistance = other.acceptableDistance;
  }
  public override void ReadFrom(CodedInputStream input) {
    uint tag;
    // Unknown fields are skipped. If field 100 appears more than once, the last value wins.
    while ((int) (tag = input.ReadTag()) != 0) {
      switch (WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 100:
          this.acceptableDistance = input.ReadInt32();
          break;
      }
    }
  }
}
}
