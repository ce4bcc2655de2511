/*
 * Describes a tower to place in the editor: a player id, a template id and a facing flag, with
 * protobuf copy, equality, hashing, encoding, decoding and merging. All three fields are scalar,
 * so copying and merging are plain assignments with no nested objects to share. WriteSubMessageTo
 * skips a zero playerId and a false downFacing, which decode back as those same defaults.
 * CalculateSubMessageSize counts the same fields under the same conditions.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  /// <summary>
  /// Used when creating a new tower
  /// </summary>
  public class TowerEditorPointData : EditorPointData, pb::IMessage<TowerEditorPointData> {
      public int playerId;
      public string templateId;
      public bool downFacing;

    public TowerEditorPointData() {
    }

    /// <summary>
    /// A shallow copy is enough here, because the only reference field is an immutable string.
    /// </summary>
    public TowerEditorPointData(TowerEditorPointData other) : this() {
      playerId = other.playerId;
      templateId = other.templateId;
      downFacing = other.downFacing;
    }

    public TowerEditorPointData Clone() {
      return new TowerEditorPointData(this);
    }

    public override object CloneMessage() {
      return new TowerEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TowerEditorPointData);
    }

    public bool Equals(TowerEditorPointData other) {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this))
      {
        return true;
      }

      if (playerId != other.playerId) return false;
      if (!protobuf.Comparator.Equals(templateId, other.templateId)) return false;
      if (downFacing != other.downFacing) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1; each field at its default (zero, null or empty, false) is left out of the
      // XOR.
      int hash = 1;
      if (playerId != 0) {
        hash ^= playerId.GetHashCode();
      }
      if (templateId != null && templateId.Length != 0) {
        hash ^= templateId.GetHashCode();
      }
      if (downFacing != false) {
        hash ^= downFacing.GetHashCode();
      }
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (playerId != 0) {
        output.WriteTag(101, pb::WireFormat.WireType.Varint);
        output.WriteInt32(playerId);
      }
      // Only null is skipped, so an empty templateId is still written as a tag and a zero length.
      if (templateId != null) {
        output.WriteTag(102, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(templateId);
      }
      // Written only when true: tag 103 takes two bytes and the bool one, three bytes in all.
      if (downFacing != false) {
        output.WriteTag(103, pb::WireFormat.WireType.Varint);
        output.WriteBool(downFacing);
      }
    }

    public override int CalculateSubMessageSize() {
      var size = 0;
      if (playerId != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeInt32Size(playerId);
      }
      if (templateId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeStringSize(templateId);
      }
      if (downFacing != false) {
        size += pb::CodedOutputStream.ComputeTagSize(103) + pb::CodedOutputStream.ComputeBoolSize(downFacing);
      }
      return size;
    }

    /// <summary>
    /// All three values are overwritten, including zero, null or false values in other, so merging
    /// acts as a full replacement.
    /// </summary>
    public void MergeFrom(TowerEditorPointData other) {
      if (other == null) {
        return;
      }
      playerId = other.playerId;
      templateId = other.templateId;
      downFacing = other.downFacing;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Unknown fields are skipped, and a field seen twice keeps the last value read.
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default: {
            input.SkipLastField();
            break;
          }
          case 101:
            playerId = input.ReadInt32();
            break;
          case 102:
            templateId = input.ReadString();
            break;
          case 103:
            downFacing = input.ReadBool();
            break;
        }
      }
    }
  }

  public class TowerEditorPointDataCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      // Returns an empty instance with every field at its default.
      return new TowerEditorPointData();
    }
  }

}

#endregion Designer generated code
