/*
 * Holds one integer setting, distance, for a behaviour node, and reads and writes it as protobuf
 * field 1. WriteSubMessageTo and CalculateSubMessageSize must agree byte for byte, and ReadFrom
 * must accept the same field number. CreateBehaviourTO builds the runtime object from the
 * template. A distance of 0 is never written, and an absent field leaves distance at its default
 * of 0, so 0 still round-trips.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class IsCurrentDirectionFree : BehaviourTemplate, pb::IMessage<IsCurrentDirectionFree> {
    public IsCurrentDirectionFree() {
    }

    public IsCurrentDirectionFree(IsCurrentDirectionFree other) : this() {
      distance = other.distance;
    }

    public int distance;

    public override snake.model.BehaviourTO CreateBehaviourTO() {
      // The TO is given this instance as its template, not a clone.
      return new snake.model.IsCurrentDirectionFreeTO() {template = this};
    }

    public IsCurrentDirectionFree Clone() {
      return new IsCurrentDirectionFree(this);
    }

    public override object CloneMessage() {
      return new IsCurrentDirectionFree(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as IsCurrentDirectionFree);
    }

    public bool Equals(IsCurrentDirectionFree other) {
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
      // int.GetHashCode returns the value itself, so distance 5 gives 1 ^ 5 = 4. Zero is skipped,
      // so a default instance hashes to 1.
      if (distance != 0) hash ^= distance.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (distance != 0) {
        // Tag 8 is field 1 shifted left by three, with wire type 0 (varint). It matches case 1 in
        // ReadFrom.
        output.WriteRawTag(8);
        output.WriteInt32(distance);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (distance != 0) {
        // The tag takes one byte, plus the varint: distance 300 needs two varint bytes, so 3 in
        // all. A negative distance is written as a 10-byte varint.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(distance);
      }
      return size;
    }

    public void MergeFrom(IsCurrentDirectionFree other) {
      if (other == null) {
        return;
      }
      distance = other.distance;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input. If field 1 appears twice, the later
      // value wins.
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            input.SkipLastField();
            break;
          }
          case 1: {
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
