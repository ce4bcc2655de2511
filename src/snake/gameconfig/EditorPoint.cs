/*
 * Represents one placed point (a LongPosition, an EditorPointType, a name and an optional
 * EditorPointData payload) and serialises it as protobuf fields 1 to 4. The payload is written and
 * read through a protobuf.PolyMessageBuilder paired with EditorPointDataFieldReader.instance, and
 * ReadFrom takes the result from GetMessage. The bounds and player id accessors and setters pick
 * the payload subtype from pointType, so pointType and data's runtime type must agree: set the
 * type first, then bounds or player id.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  public class EditorPoint : pb::IMessage<EditorPoint>, GreedyElement {
    public LongPosition position;
    public EditorPointType pointType;
    public string name;
    public EditorPointData data;

    public EditorPoint() {
    }

    public EditorPoint(EditorPoint other) : this() {
      // Runs position and data through protobuf.Cloner.Clone instead of copying the references; a
      // null in the source stays null.
      if (other.position != null) {
        position = global::protobuf.Cloner.Clone(other.position);
      } else {
        position = null;
      }
      pointType = other.pointType;
      name = other.name;
      if (other.data != null) {
        data = global::protobuf.Cloner.Clone(other.data);
      } else {
        data = null;
      }
    }

    public EditorPoint Clone() {
      return new EditorPoint(this);
    }

    public object CloneMessage() {
      return new EditorPoint(this);
    }

    public override bool Equals(object other) {
      return Equals(other as EditorPoint);
    }

    public bool Equals(EditorPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(position, other.position)) return false;
      if (pointType != other.pointType) return false;
      if (!protobuf.Comparator.Equals(name, other.name)) return false;
      if (!protobuf.Comparator.Equals(data, other.data)) return false;
      return true;
    }

    public override int GetHashCode() {
      int h = 1;
      if (position != null) h ^= position.GetHashCode();
      if (pointType != default(EditorPointType)) h ^= pointType.GetHashCode();
      if (name != null && name.Length != 0) h ^= name.GetHashCode();
      if (data != null) h ^= data.GetHashCode();
      return h;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (position != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(position);
      }
      if (pointType != default(EditorPointType)) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) pointType);
      }
      if (name != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(name);
      }
      if (data != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        // WriteTo, CalculateSize and ReadFrom must wrap data the same way, so the computed size
        // matches what is written and what is read back.
        output.WriteMessage(new protobuf.PolyMessageBuilder<snake.gameconfig.EditorPointData>(data,snake.gameconfig.EditorPointDataFieldReader.instance));
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (position != null) {
        size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeMessageSize(position);
      }
      if (pointType != default(EditorPointType)) {
        size += pb::CodedOutputStream.ComputeTagSize(2) + pb::CodedOutputStream.ComputeEnumSize((int) pointType);
      }
      if (name != null) {
        size += pb::CodedOutputStream.ComputeTagSize(3) + pb::CodedOutputStream.ComputeStringSize(name);
      }
      if (data != null) {
        size += pb::CodedOutputStream.ComputeTagSize(4) + pb::CodedOutputStream.ComputeMessageSize(new protobuf.PolyMessageBuilder<snake.gameconfig.EditorPointData>(data,snake.gameconfig.EditorPointDataFieldReader.instance));
      }
      return size;
    }

    public void MergeFrom(EditorPoint other) {
      if (other == null) {
        return;
      }
      // Position is merged into the existing object, or a new one, rather than replaced; pointType
      // and name are overwritten even with defaults, and data is replaced by a clone only when the
      // source has one.
      if (other.position != null) {
        if (position == null) {
          position = new LongPosition();
        }
        position.MergeFrom(other.position);
      }
      pointType = other.pointType;
      name = other.name;
      if (other.data != null) {
        data = global::protobuf.Cloner.Clone(other.data);
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // A second field 1 in the stream merges into the same LongPosition instead of starting
            // a new one.
            if (position == null) {
              position = new LongPosition();
            }
            input.ReadMessage(position);
            break;
          }
          case 2: {
            pointType = (EditorPointType) input.ReadEnum();
            break;
          }
          case 3: {
            name = input.ReadString();
            break;
          }
          case 4: {
            // Unlike position, the payload is rebuilt from scratch each time, so any earlier data
            // is discarded.
            var builder = new protobuf.PolyMessageBuilder<snake.gameconfig.EditorPointData>(snake.gameconfig.EditorPointDataFieldReader.instance);
            input.ReadMessage(builder);
            data = builder.GetMessage();
            break;
          }
        }
      }
    }

    public LongPosition GetPosition() {
      return position;
    }

    public EditorPointType GetEditorPointType() {
      return pointType;
    }

    public LongPosition GetBounds() {
      if (data != null) {
        switch(pointType) {
          // The as cast yields null when data is not the subtype pointType names, and reading
          // bounds then throws NullReferenceException.
          case EditorPointType.Obstacle: {
            return (data as ObstacleEditorPointData).bounds;
          }
          case EditorPointType.Tile: {
            return (data as TileEditorPointData).bounds;
          }
          case EditorPointType.Teleport: {
            return (data as TeleportEditorPointData).bounds;
          }
        }
      }
      // Reached when data is null or pointType is none of the three cases; a fresh
      // LongPosition(1000L, 1000L) is built on every call.
      return new LongPosition(1000L, 1000L);
    }

    public int GetPlayerId() {
      if (data != null) {
        switch(pointType) {
          case EditorPointType.Tile: {
            return (data as TileEditorPointData).playerId;
          }
        }
      }
      // Any type other than Tile, or a missing payload, yields -1.
      return -1;
    }

    public void SetPosition(LongPosition position) {
      this.position = position;
    }

    public void SetEditorPointType(EditorPointType type) {
      this.pointType = type;
    }

    public void SetBounds(LongPosition bounds) {
      // Only Obstacle and Tile are handled; other types, Teleport included, leave data unchanged.
      switch(pointType) {
        case EditorPointType.Obstacle: {
          // The payload is created on first use; an existing payload of another subtype makes the
          // cast below null and the assignment throw.
          if (data == null) {
            data = new ObstacleEditorPointData();
          }
          (data as ObstacleEditorPointData).bounds = bounds;
          break;
        }
        case EditorPointType.Tile: {
          if (data == null) {
            data = new TileEditorPointData();
          }
          (data as TileEditorPointData).bounds = bounds;
          break;
        }
      }
    }

    public void SetPlayerId(int playerId) {
      // Only a Tile point stores a player id; other types ignore the call, and a Tile payload is
      // created if none exists yet.
      switch(pointType) {
        case EditorPointType.Tile: {
          if (data == null) {
            data = new TileEditorPointData();
          }
          (data as TileEditorPointData).playerId = playerId;
          break;
        }
      }
    }
  }
}

#endregion
