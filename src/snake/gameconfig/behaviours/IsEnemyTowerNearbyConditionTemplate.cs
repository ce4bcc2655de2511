/*
 * Keeps the distance used by a condition node and converts it to and from protobuf field 100 as a
 * varint. CreateBehaviourConditionTO produces the runtime condition object linked to this
 * template. The tag bytes in WriteSubMessageTo, the size in CalculateSubMessageSize and the case
 * in ReadFrom all encode field 100. Changing the field number means editing all three together.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class IsEnemyTowerNearbyConditionTemplate : BehaviourConditionTemplate, pb::IMessage<IsEnemyTowerNearbyConditionTemplate> {
    public IsEnemyTowerNearbyConditionTemplate() {
    }

    public IsEnemyTowerNearbyConditionTemplate(IsEnemyTowerNearbyConditionTemplate other) : this() {
      distance = other.distance;
    }

    public int distance;

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      // The runtime object keeps a reference to this instance as its template.
      return new snake.model.IsEnemyTowerNearbyConditionTO() {template = this};
    }

    public IsEnemyTowerNearbyConditionTemplate Clone() {
      return new IsEnemyTowerNearbyConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new IsEnemyTowerNearbyConditionTemplate(this);
    }
    
    public override bool Equals(object other) {
      // The as cast yields null for any other type, so the typed overload then returns false.
      return Equals(other as IsEnemyTowerNearbyConditionTemplate);
    }

    public bool Equals(IsEnemyTowerNearbyConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // distance is the only state, so it alone decides equality.
      if (distance != other.distance) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // With hash starting at 1, distance 1 gives 1 ^ 1 = 0.
      if (distance != 0) hash ^= distance.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (distance != 0) {
        // The bytes 160 and 6 make the varint 32 + 6 × 128 = 800, which is field 100 with wire
        // type 0. This matches case 100 below.
        output.WriteRawTag(160, 6);
        output.WriteInt32(distance);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (distance != 0) {
        // Two tag bytes plus the varint length: distance 200 takes two varint bytes, giving 4.
        // Zero adds nothing, as in WriteSubMessageTo.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      return size;
    }

    public void MergeFrom(IsEnemyTowerNearbyConditionTemplate other) {
      if (other == null) {
        return;
      }
      // An unconditional copy, so a 0 in other overwrites a set value.
      distance = other.distance;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            // Fields other than 100 are read past and dropped.
            input.SkipLastField();
            break;
          }
          case 100: {
            distance = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  
  #endregion
  
}

#endregion
