/*
 * Describes one obstacle (id, template id, position and the destroyed and destroyable flags) as a
 * hand-written Protocol Buffers message, with field numbers 1 to 5 in declaration order. The
 * position is an embedded LongPosition message and the only member that needs null checks, cloning
 * and merge-in-place; the other members are scalars or strings copied directly. Default values (0,
 * false, null) are not written and do not affect the hash. CalculateSize must stay byte-for-byte
 * in line with WriteTo.
 */
using Google.Protobuf;
using protobuf;
using System;
using pb = global::Google.Protobuf;

namespace snake.model
{
  //Google.Protobuf implementation
  public class ObstacleTO : Google.Protobuf.IMessage<ObstacleTO>, Google.Protobuf.IMessage, IEquatable<ObstacleTO>, Google.Protobuf.IDeepCloneable<ObstacleTO>
{
    public int id;
    public string templateId;
    public bool isDestroyed;
    public snake.gameconfig.LongPosition position;
    public bool isDestroyable;

    public ObstacleTO() {
    }

    /// <summary>
    /// Copies scalars and the string reference directly. Position is handed to
    /// protobuf.Cloner.Clone rather than assigned by reference, and a null position stays null.
    /// </summary>
    public ObstacleTO(ObstacleTO other) : this() {
      id = other.id;
      templateId = other.templateId;
      isDestroyed = other.isDestroyed;
      if (other.position != null) {
        position = protobuf.Cloner.Clone<snake.gameconfig.LongPosition>(other.position);
      } else {
        position = null;
      }
      isDestroyable = other.isDestroyable;
    }

    public ObstacleTO Clone() {
      return new ObstacleTO(this);
    }

    public object CloneMessage() {
      return new ObstacleTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ObstacleTO);
    }

    /// <summary>
    /// Checks each of the five fields in order and returns false at the first difference. Position
    /// equality is delegated to protobuf.Comparator.
    /// </summary>
    public bool Equals(ObstacleTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (id != other.id) {
        return false;
      }
      if (!protobuf.Comparator.Equals<string>(templateId, other.templateId)) {
        return false;
      }
      if (isDestroyed != other.isDestroyed) {
        return false;
      }
      if (!protobuf.Comparator.Equals<snake.gameconfig.LongPosition>(position, other.position)) {
        return false;
      }
      if (isDestroyable != other.isDestroyable) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != 0) {
        hash ^= id.GetHashCode();
      }
      if (templateId != null && templateId.Length != 0) {
        hash ^= templateId.GetHashCode();
      }
      if (isDestroyed != false) {
        hash ^= isDestroyed.GetHashCode();
      }
      if (position != null) {
        hash ^= position.GetHashCode();
      }
      if (isDestroyable != false) {
        hash ^= isDestroyable.GetHashCode();
      }
      return hash;
    }

      public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(id);
      }
      if (templateId != null) {
        output.WriteRawTag(18);
        output.WriteString(templateId);
      }
      if (isDestroyed != false) {
        output.WriteRawTag(24);
        output.WriteBool(isDestroyed);
      }
      if (position != null) {
        // Tag 34 is field 4, length-delimited (4 << 3 | 2). WriteMessage writes the position's
        // encoded size before its bytes.
        output.WriteRawTag(34);
        output.WriteMessage(position);
      }
      if (isDestroyable != false) {
        output.WriteRawTag(40);
        output.WriteBool(isDestroyable);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(id);
      }
      if (templateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(templateId);
      }
      if (isDestroyed != false) {
        size += 1 + 1;
      }
      if (position != null) {
        // ComputeMessageSize counts the length prefix plus the position's own size, so a position
        // that encodes to 4 bytes costs 1 + 1 + 4 = 6.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(position);
      }
      if (isDestroyable != false) {
        size += 1 + 1;
      }
      return size;
    }
    public void MergeFrom(ObstacleTO other) {
      if (other == null) {
        return;
      }
      id = other.id;
      templateId = other.templateId;
      isDestroyed = other.isDestroyed;
      // A null position on other leaves this side's position untouched. Otherwise its fields are
      // merged into the existing position, which is created first if missing.
      if (other.position != null) {
        if (position == null) {
          position = new snake.gameconfig.LongPosition();
        }
        position.MergeFrom(other.position);
		
      }
      
      isDestroyable = other.isDestroyable;
      
    }
      public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends at a zero tag. Field numbers above 5, or any others not listed, are skipped.
      while ((tag = input.ReadTag()) != 0) {
        if (pb::WireFormat.GetTagFieldNumber(tag) == 1) {
          id = input.ReadInt32();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 2) {
          templateId = input.ReadString();
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 3) {
          isDestroyed = input.ReadBool();
          continue;
        }
        // Reads into the current position instance, creating one only when it is null rather than
        // allocating a new one for each occurrence.
        if (pb::WireFormat.GetTagFieldNumber(tag) == 4) {
          if (position == null) {
            position = new snake.gameconfig.LongPosition();
          }
		  input.ReadMessage(position);
          continue;
        }
        if (pb::WireFormat.GetTagFieldNumber(tag) == 5) {
          isDestroyable = input.ReadBool();
          continue;
        }
        input.SkipLastField();
      }
    }
  
}
}
