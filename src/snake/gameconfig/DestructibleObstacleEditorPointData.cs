/*
 * Adds one string, templateId, to the EditorPointData base type and serialises it as protobuf
 * field 102. It plugs into its base through overrides: WriteSubMessageTo, CalculateSubMessageSize
 * and ReadFrom handle only field 102, and CloneMessage returns a copy built by the copy
 * constructor, which sets only templateId.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  public class DestructibleObstacleEditorPointData : EditorPointData, pb::IMessage<DestructibleObstacleEditorPointData> {
    public string templateId;

    public DestructibleObstacleEditorPointData() {
    }

    public DestructibleObstacleEditorPointData(DestructibleObstacleEditorPointData other) : this() {
      templateId = other.templateId;
    }

    public DestructibleObstacleEditorPointData Clone() {
      return new DestructibleObstacleEditorPointData(this);
    }

    public override object CloneMessage() {
      return new DestructibleObstacleEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as DestructibleObstacleEditorPointData);
    }

    public bool Equals(DestructibleObstacleEditorPointData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(templateId, other.templateId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int h = 1;
      if (templateId != null && templateId.Length != 0) h ^= templateId.GetHashCode();
      return h;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (templateId != null) {
        // Field number 102 is above 15, so the tag (102 << 3 | 2 = 818) takes a two-byte varint;
        // an empty templateId still costs 2 + 1 = 3 bytes.
        output.WriteTag(102, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(templateId);
      }
    }

    /// <summary>
    /// Must stay in step with WriteSubMessageTo: both skip only a null templateId.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (templateId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeStringSize(templateId);
      }
      return size;
    }

    public void MergeFrom(DestructibleObstacleEditorPointData other) {
      if (other == null) {
        return;
      }
      templateId = other.templateId;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Every field number other than 102 is skipped, so this reader keeps nothing but
          // templateId from the stream.
          default:
            input.SkipLastField();
            break;
          case 102: {
            templateId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#endregion
