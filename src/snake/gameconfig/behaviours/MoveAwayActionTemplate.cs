/*
 * Holds a single distance value for an action node and maps it to protobuf field 100 as a varint.
 * CreateBehaviourTO wraps this template in the runtime action object. The write and size methods
 * skip a zero distance, and ReadFrom leaves distance at 0 when the field is absent. Copying,
 * merging and equality all go through distance alone.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class MoveAwayActionTemplate : BehaviourTemplate, pb::IMessage<MoveAwayActionTemplate> {
    public MoveAwayActionTemplate() {
    }

    public MoveAwayActionTemplate(MoveAwayActionTemplate other) : this() {
      // The copy carries only distance, the sole field.
      distance = other.distance;
    }

    public int distance;

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // The TO refers to this instance as its template.
      return new snake.model.MoveAwayActionTO() {template = this};
    }

    public MoveAwayActionTemplate Clone() {
      return new MoveAwayActionTemplate(this);
    }

    public override object CloneMessage() {
      return new MoveAwayActionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as MoveAwayActionTemplate);
    }

    public bool Equals(MoveAwayActionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Instances differ only through distance.
      if (distance != other.distance) return false;
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // int hashes to itself, so distance 6 gives 1 ^ 6 = 7.
      if (distance != 0) hash ^= distance.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (distance != 0) {
        // 160 and 6 decode as the varint 32 + 768 = 800, which is field 100 with wire type 0. This
        // matches case 100 in ReadFrom.
        output.WriteRawTag(160, 6);
        output.WriteInt32(distance);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (distance != 0) {
        // A two-byte tag plus the varint: distance 10 gives 3 bytes, and any negative value gives
        // 2 + 10 = 12.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      return size;
    }

    public void MergeFrom(MoveAwayActionTemplate other) {
      if (other == null) {
        return;
      }
      // A zero in other replaces the current distance.
      distance = other.distance;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            input.SkipLastField();
            break;
          }
          // If the field repeats, the later value overwrites the earlier one.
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
