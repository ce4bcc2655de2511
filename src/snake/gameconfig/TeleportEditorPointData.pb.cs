/*
 * Holds a teleport's exit position and bounds as two optional LongPosition sub-messages, and gives
 * them protobuf copy, equality, hashing, encoding, decoding and merging. Only fields 101 and 102
 * are handled here. Each field is written only when non-null, and CalculateSubMessageSize mirrors
 * WriteSubMessageTo, so the two must change together. ReadFrom and MergeFrom create a missing
 * sub-message when needed and then merge into it, so existing content is combined rather than
 * replaced.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {
  /// <summary>
  /// Used to denote the exit position and bounds for teleports.
  /// </summary>
  public class TeleportEditorPointData : EditorPointData, pb::IMessage<TeleportEditorPointData> {
    public LongPosition exitPosition;
    public LongPosition bounds;

    public TeleportEditorPointData() {
    }

    /// <summary>
    /// Deep copy: each non-null position is cloned, so later edits to the copy's positions do not
    /// reach other.
    /// </summary>
    public TeleportEditorPointData(TeleportEditorPointData other) : this() {
      if (other.exitPosition != null) {
        exitPosition = protobuf.Cloner.Clone(other.exitPosition);
      } else {
        exitPosition = null;
      }
      if (other.bounds != null) {
        bounds = protobuf.Cloner.Clone(other.bounds);
      } else {
        bounds = null;
      }
    }

    public TeleportEditorPointData Clone() {
      return new TeleportEditorPointData(this);
    }

    /// <summary>
    /// Same copy as Clone, returned as object for callers that only know the base type.
    /// </summary>
    public override object CloneMessage() {
      return new TeleportEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TeleportEditorPointData);
    }

    public bool Equals(TeleportEditorPointData other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this))
      {
        return true;
      }

      if (!protobuf.Comparator.Equals(exitPosition, other.exitPosition)) return false;
      if (!protobuf.Comparator.Equals(bounds, other.bounds)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-null field, so an instance with both fields
      // null hashes to 1.
      int hash = 1;
      if (exitPosition != null) {
        hash ^= exitPosition.GetHashCode();
      }
      if (bounds != null) {
        hash ^= bounds.GetHashCode();
      }
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (exitPosition != null) {
        output.WriteTag(101, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(exitPosition);
      }
      if (bounds != null) {
        output.WriteTag(102, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(bounds);
      }
    }

    public override int CalculateSubMessageSize() {
      var size = 0;
      if (exitPosition != null) {
        // Tag 101 encodes as (101 << 3) | 2 = 810, a two-byte varint, so an exitPosition whose own
        // encoding is 4 bytes adds 2 + 1 length byte + 4 = 7 bytes.
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeMessageSize(exitPosition);
      }
      if (bounds != null) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeMessageSize(bounds);
      }
      return size;
    }

    public void MergeFrom(TeleportEditorPointData other) {
      if (other == null) {
        return;
      }
      if (other.exitPosition != null) {
        // A field set in other is merged into an existing position rather than replacing it; a
        // null field in other leaves this one unchanged.
        if (exitPosition == null) {
          exitPosition = new LongPosition();
        }
        exitPosition.MergeFrom(other.exitPosition);
      }
      if (other.bounds != null) {
        if (bounds == null) {
          bounds = new LongPosition();
        }
        bounds.MergeFrom(other.bounds);
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default: {
            // Unknown field numbers are skipped rather than rejected.
            input.SkipLastField();
            break;
          }
          case 101:
            // A repeated field 101 merges into the position already read instead of starting over.
            if (exitPosition == null) {
              exitPosition = new LongPosition();
            }
            input.ReadMessage(exitPosition);
            break;
          case 102:
            if (bounds == null) {
              bounds = new LongPosition();
            }
            input.ReadMessage(bounds);
            break;
        }
      }
    }
  }

  public class TeleportEditorPointDataCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new TeleportEditorPointData();
    }
  }

}

#endregion Designer generated code
