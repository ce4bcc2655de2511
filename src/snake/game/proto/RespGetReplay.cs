/*
 * Holds a replay as one optional byte array on field 1. A null array means the field is absent:
 * nothing is written, the size is 0 and the hash stays 1. Copying and merging assign the array
 * reference, so a message and its copies or merge targets share one byte array.
 */
using proto = global::Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespGetReplay : pb::IMessage<RespGetReplay>
      , pb::IMessage, IEquatable<RespGetReplay>, pb::IDeepCloneable<RespGetReplay> {
    public byte[] recording;

    public RespGetReplay() {
    }
    public RespGetReplay(RespGetReplay other): this() {
      // The copy refers to the same array as the source, so changing its bytes shows in both
      // messages.
      recording = other.recording;
    }

    public RespGetReplay Clone() {
      return new RespGetReplay(this);
    }

    public object CloneMessage() {
      return new RespGetReplay(this);
    }

    public override bool Equals(object other) {
      return Equals(other as RespGetReplay);
    }

    public bool Equals(RespGetReplay other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(recording, other.recording)) return false;
      return true;
    }

    public override int GetHashCode() {
      var hash = 1;
      if (recording != null) {
        hash ^= recording.GetHashCode();
      }
      return hash;
    }

    public void WriteTo(proto::CodedOutputStream output) {
      if (recording != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteBytes(recording);
      }
    }

    /// <summary>
    /// The leading 1 is the one-byte tag for field 1; the rest is whatever ComputeBytesSize returns
    /// for the array, and it is counted only when WriteTo would write the field.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (recording != null) {
        size += 1 + proto::CodedOutputStream.ComputeBytesSize(recording);
      }
      return size;
    }

    /// <summary>
    /// Unlike the list replies, this replaces: a recording here is overwritten by other's, even
    /// when other's is null.
    /// </summary>
    public void MergeFrom(RespGetReplay other) {
      if (other == null) {
        return;
      }
      recording = other.recording;
    }

    /// <summary>
    /// Each field-1 occurrence replaces recording, so the last one in the stream wins; other field
    /// numbers are skipped.
    /// </summary>
    public void ReadFrom(proto::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            recording = input.ReadBytesArray();
            break;
        }
      }
    }
  }
}
