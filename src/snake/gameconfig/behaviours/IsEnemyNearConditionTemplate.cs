/*
 * Stores the distance setting of a condition node and serialises it as protobuf field 100. The
 * write, size and read paths all rely on that one field number and must change together.
 * CreateBehaviourConditionTO hands this template to a new runtime condition object. Zero is the
 * default and is never put on the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class IsEnemyNearConditionTemplate : BehaviourConditionTemplate, pb::IMessage<IsEnemyNearConditionTemplate> {
    public IsEnemyNearConditionTemplate() {
    }

    public IsEnemyNearConditionTemplate(IsEnemyNearConditionTemplate other) : this() {
      distance = other.distance;
    }

    public int distance;

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      // Passes this instance itself, not a copy, as the TO's template.
      return new snake.model.IsEnemyNearConditionTO() {template = this};
    }

    public IsEnemyNearConditionTemplate Clone() {
      return new IsEnemyNearConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new IsEnemyNearConditionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as IsEnemyNearConditionTemplate);
    }

    public bool Equals(IsEnemyNearConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (distance != other.distance) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      if (distance != 0) hash ^= distance.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (distance != 0) {
        // The two bytes form the varint tag 800. 160 contributes 32 plus a continuation bit, 6
        // adds 6 × 128 = 768, and 800 is field 100 shifted left by three with wire type 0.
        output.WriteRawTag(160, 6);
        output.WriteInt32(distance);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (distance != 0) {
        // Field numbers above 15 need a two-byte tag: distance 5 gives 2 + 1 = 3 bytes.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      return size;
    }

    public void MergeFrom(IsEnemyNearConditionTemplate other) {
      if (other == null) {
        return;
      }
      // distance is copied even when other's is 0, so merging a default instance resets it to 0.
      distance = other.distance;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            // Unknown fields are skipped, so extra fields in the input do not stop the read.
            input.SkipLastField();
            break;
          }
          // A repeated field 100 leaves the last value read.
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
