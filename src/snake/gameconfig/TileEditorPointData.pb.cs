/*
 * Describes a tile to place in the editor: a template id string, optional LongPosition bounds and
 * a player id, with protobuf copy, equality, hashing, encoding, decoding and merging. Fields are
 * numbered 101 to 103. The string is written whenever it is non-null, bounds whenever it is
 * non-null, and playerId only when it is nonzero. CalculateSubMessageSize has to count exactly
 * what WriteSubMessageTo writes. bounds is a nested message that is cloned, merged or read into in
 * place, while the string and int are simply assigned.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  /// <summary>
  /// Used when creating a new tile
  /// </summary>
  public class TileEditorPointData : EditorPointData, pb::IMessage<TileEditorPointData> {
      public string tileTemplateId;
              public LongPosition bounds;
      public int playerId;

    public TileEditorPointData() {
    }

    /// <summary>
    /// The string is shared by reference, which strings being immutable allows; only bounds is
    /// cloned.
    /// </summary>
    public TileEditorPointData(TileEditorPointData other) : this() {
      tileTemplateId = other.tileTemplateId;
      if (other.bounds != null) {
        bounds = protobuf.Cloner.Clone(other.bounds);
      } else {
        bounds = null;
      }
      playerId = other.playerId;
    }

    public TileEditorPointData Clone() {
      return new TileEditorPointData(this);
    }

    public override object CloneMessage() {
      return new TileEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TileEditorPointData);
    }

    public bool Equals(TileEditorPointData other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this))
      {
        return true;
      }

      if (!protobuf.Comparator.Equals(tileTemplateId, other.tileTemplateId)) return false;
      if (!protobuf.Comparator.Equals(bounds, other.bounds)) return false;
      if (playerId != other.playerId) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // A null or empty id leaves the hash unchanged, as does a zero playerId, so an all-default
      // instance hashes to 1.
      if (tileTemplateId != null && tileTemplateId.Length != 0) {
        hash ^= tileTemplateId.GetHashCode();
      }
      if (bounds != null) {
        hash ^= bounds.GetHashCode();
      }
      if (playerId != 0) {
        hash ^= playerId.GetHashCode();
      }
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (tileTemplateId != null) {
        // Only null is skipped, so an empty string is still written as the tag plus a zero length
        // byte.
        output.WriteTag(101, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(tileTemplateId);
      }
      if (bounds != null) {
        output.WriteTag(102, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(bounds);
      }
      if (playerId != 0) {
        // Varint encoding: a negative playerId is sign-extended and takes ten bytes.
        output.WriteTag(103, pb::WireFormat.WireType.Varint);
        output.WriteInt32(playerId);
      }
    }

    public override int CalculateSubMessageSize() {
      var size = 0;
      if (tileTemplateId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeStringSize(tileTemplateId);
      }
      if (bounds != null) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeMessageSize(bounds);
      }
      if (playerId != 0) {
        // Tag 103 is (103 << 3) | 0 = 824, two varint bytes; a playerId of 7 adds one more, so
        // this field costs 3 bytes.
        size += pb::CodedOutputStream.ComputeTagSize(103) + pb::CodedOutputStream.ComputeInt32Size(playerId);
      }
      return size;
    }

    public void MergeFrom(TileEditorPointData other) {
      if (other == null) {
        return;
      }
      // Unlike bounds, the scalar fields are copied unconditionally, so a null id or zero playerId
      // in other overwrites this instance's values.
      tileTemplateId = other.tileTemplateId;
      if (other.bounds != null) {
        if (bounds == null) {
          bounds = new LongPosition();
        }
        bounds.MergeFrom(other.bounds);
      }
      playerId = other.playerId;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default: {
            input.SkipLastField();
            break;
          }
          case 101:
            // A later occurrence of field 101 replaces the string read earlier.
            tileTemplateId = input.ReadString();
            break;
          case 102:
            if (bounds == null) {
              bounds = new LongPosition();
            }
            input.ReadMessage(bounds);
            break;
          case 103:
            playerId = input.ReadInt32();
            break;
        }
      }
    }
  }

  public class TileEditorPointDataCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      // Returns an empty instance with a null id, null bounds and a zero playerId.
      return new TileEditorPointData();
    }
  }

}

#endregion Designer generated code
