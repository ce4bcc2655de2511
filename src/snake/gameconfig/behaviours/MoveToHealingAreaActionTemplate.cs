/*
 * Holds minDistance for an action node and moves it to and from protobuf field 101 as a varint.
 * CreateBehaviourTO produces the runtime action object linked to this template. WriteSubMessageTo
 * and CalculateSubMessageSize must describe the same bytes, and ReadFrom must use the same field
 * number. A zero minDistance is left off the wire and read back as the default 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class MoveToHealingAreaActionTemplate : BehaviourTemplate, pb::IMessage<MoveToHealingAreaActionTemplate> {
    public MoveToHealingAreaActionTemplate() {
    }

    public MoveToHealingAreaActionTemplate(MoveToHealingAreaActionTemplate other) : this() {
      minDistance = other.minDistance;
    }

    public int minDistance;

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // Passes this instance, not a copy, as the TO's template.
      return new snake.model.MoveToHealingAreaActionTO() {template = this};
    }

    public MoveToHealingAreaActionTemplate Clone() {
      return new MoveToHealingAreaActionTemplate(this);
    }

    public override object CloneMessage() {
      return new MoveToHealingAreaActionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as MoveToHealingAreaActionTemplate);
    }

    public bool Equals(MoveToHealingAreaActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality rests on minDistance alone.
      if (minDistance != other.minDistance) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // With minDistance 3, the hash is 1 ^ 3 = 2. Zero leaves it at 1.
      if (minDistance != 0) hash ^= minDistance.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (minDistance != 0) {
        // The bytes 168 and 6 give 40 + 6 × 128 = 808, which is field 101 shifted left by three
        // with wire type 0. This matches case 101 below.
        output.WriteRawTag(168, 6);
        output.WriteInt32(minDistance);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (minDistance != 0) {
        // Two tag bytes plus the varint: minDistance 150 needs two varint bytes, so 4 in all.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(minDistance);
      }
      return size;
    }

    public void MergeFrom(MoveToHealingAreaActionTemplate other) {
      if (other == null) {
        return;
      }
      // A zero in other overwrites the current minDistance.
      minDistance = other.minDistance;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            // Any field other than 101 is skipped.
            input.SkipLastField();
            break;
          }
          // If field 101 repeats, the last occurrence sets minDistance.
          case 101: {
            minDistance = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
  
  #endregion
  
}

#endregion
