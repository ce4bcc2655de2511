/*
 * Holds one tiled sprite's placement and draw settings as a protobuf message, with hand-written
 * encode, decode, copy and equality. WriteTo and CalculateSize walk the same nine fields in
 * field-number order under the same skip conditions, so the size CalculateSize reports matches the
 * bytes WriteTo emits. ReadFrom maps those field numbers back onto the fields. The copy
 * constructor, Clone and CloneMessage produce a separate tile, while MergeFrom overwrites this
 * instance in place.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages  // Message: MapViewTile
  /// <summary>
  /// Tiled sprite data.
  /// </summary>
  public class MapViewTile : pb::IMessage<MapViewTile> {
    /// <summary>
    /// Fields 1 and 2 on the wire, each a 4-byte fixed float; zero is never written, and input
    /// without the field leaves the current value.
    /// </summary>
    public float x;
    public float y;

    /// <summary>
    /// Fields 3 and 4, encoded the same way as x and y.
    /// </summary>
    public float flipX;
    public float flipY;

    /// <summary>
    /// Which sprite sheet the sprite tile is part of.
    /// </summary>
    public string spritesheet;

    /// <summary>
    /// The tile's sprite name in the sprite sheet.
    /// </summary>
    public string spriteName;

    /// <summary>
    /// Field 7, varint-encoded; a negative value costs 10 bytes on the wire, as for any int32
    /// varint.
    /// </summary>
    public int sortingLayerID;

    /// <summary>
    /// to display the tiles correctly
    /// </summary>
    public int sortingOrder;

    /// <summary>
    /// Field 9, a fixed 4-byte float.
    /// </summary>
    public float rotation;
    public MapViewTile () {}

    /// <summary>
    /// Copies every field by value; strings are immutable, so later changes to either tile's fields
    /// do not reach the other.
    /// </summary>
    public MapViewTile (MapViewTile other) : this () {
      x = other.x;
      y = other.y;
      flipX = other.flipX;
      flipY = other.flipY;
      spritesheet = other.spritesheet;
      spriteName = other.spriteName;
      sortingLayerID = other.sortingLayerID;
      sortingOrder = other.sortingOrder;
      rotation = other.rotation;
    }

    public MapViewTile Clone() {
      return new MapViewTile(this);
    }

		public object CloneMessage()
		{
			return new MapViewTile (this);
		}

    /// <summary>
    /// A null or non-MapViewTile argument becomes null through the as cast and so compares unequal.
    /// </summary>
    public override bool Equals(object other) { return Equals(other as MapViewTile); }

    public bool Equals(MapViewTile other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Floats compare with !=, so 0.0 and -0.0 count as equal here; GetHashCode also skips both,
      // keeping the two consistent.
      if (x != other.x) return false;
      if (y != other.y) return false;
      if (flipX != other.flipX) return false;
      if (flipY != other.flipY) return false;
      if (!protobuf.Comparator.Equals(spritesheet, other.spritesheet)) return false;
      if (!protobuf.Comparator.Equals(spriteName, other.spriteName)) return false;
      if (sortingLayerID != other.sortingLayerID) return false;
      if (sortingOrder != other.sortingOrder) return false;
      if (rotation != other.rotation) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // XORs the hash of each non-default field into a seed of 1; null and empty strings are both
      // skipped. Example: with only sortingOrder = 3 set, the hash is 1 ^ 3 = 2.
      if (x != 0F) hash ^= x.GetHashCode();
      if (y != 0F) hash ^= y.GetHashCode();
      if (flipX != 0F) hash ^= flipX.GetHashCode();
      if (flipY != 0F) hash ^= flipY.GetHashCode();
      if (spritesheet != null && spritesheet.Length != 0) hash ^= spritesheet.GetHashCode();
      if (spriteName != null && spriteName.Length != 0) hash ^= spriteName.GetHashCode();
      if (sortingLayerID != 0) hash ^= sortingLayerID.GetHashCode();
      if (sortingOrder != 0) hash ^= sortingOrder.GetHashCode();
      if (rotation != 0F) hash ^= rotation.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Emits tag then value for each field that differs from its default; strings are written
    /// whenever non-null, so an empty string still produces a tag and a zero length byte.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (x != 0F) {
        output.WriteTag(1, pb::WireFormat.WireType.Fixed32);
        output.WriteFloat(x);
      }
      if (y != 0F) {
        output.WriteTag(2, pb::WireFormat.WireType.Fixed32);
        output.WriteFloat(y);
      }
      if (flipX != 0F) {
        output.WriteTag(3, pb::WireFormat.WireType.Fixed32);
        output.WriteFloat(flipX);
      }
      if (flipY != 0F) {
        output.WriteTag(4, pb::WireFormat.WireType.Fixed32);
        output.WriteFloat(flipY);
      }
      if (spritesheet != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(spritesheet);
      }
      if (spriteName != null) {
        output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(spriteName);
      }
      if (sortingLayerID != 0) {
        output.WriteTag(7, pb::WireFormat.WireType.Varint);
        output.WriteInt32(sortingLayerID);
      }
      if (sortingOrder != 0) {
        output.WriteTag(8, pb::WireFormat.WireType.Varint);
        output.WriteInt32(sortingOrder);
      }
      if (rotation != 0F) {
        output.WriteTag(9, pb::WireFormat.WireType.Fixed32);
        output.WriteFloat(rotation);
      }
    }

    /// <summary>
    /// Must stay in step with WriteTo. Every field number is below 16, so each tag takes 1 byte.
    /// Example: x = 1.5 and a 6-character ASCII spriteName give (1 + 4) + (1 + 1 + 6) = 13.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (x != 0F) {
        size += 1 + pb::CodedOutputStream.ComputeFloatSize(x);
      }
      if (y != 0F) {
        size += 1 + pb::CodedOutputStream.ComputeFloatSize(y);
      }
      if (flipX != 0F) {
        size += 1 + pb::CodedOutputStream.ComputeFloatSize(flipX);
      }
      if (flipY != 0F) {
        size += 1 + pb::CodedOutputStream.ComputeFloatSize(flipY);
      }
      if (spritesheet != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(spritesheet);
      }
      if (spriteName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(spriteName);
      }
      if (sortingLayerID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(sortingLayerID);
      }
      if (sortingOrder != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(sortingOrder);
      }
      if (rotation != 0F) {
        // A float is always 4 bytes, the same value ComputeFloatSize gives for the other float
        // fields.
        size += 1 + 4;
      }
      return size;
    }

    /// <summary>
    /// Unlike ReadFrom, which sets only fields present in the input, this replaces every field,
    /// even with zeros and nulls from other; a null other leaves the tile unchanged.
    /// </summary>
    public void MergeFrom(MapViewTile other) {
      if (other == null) {
        return;
      }
      x = other.x;
      y = other.y;
      flipX = other.flipX;
      flipY = other.flipY;
      spritesheet = other.spritesheet;
      spriteName = other.spriteName;
      sortingLayerID = other.sortingLayerID;
      sortingOrder = other.sortingOrder;
      rotation = other.rotation;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. The case is chosen by field
      // number alone; an unknown number is skipped, and a number seen twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            x = input.ReadFloat();
            break;
          }
          case 2: {
            y = input.ReadFloat();
            break;
          }
          case 3: {
            flipX = input.ReadFloat();
            break;
          }
          case 4: {
            flipY = input.ReadFloat();
            break;
          }
          case 5: {
            spritesheet = input.ReadString();
            break;
          }
          case 6: {
            spriteName = input.ReadString();
            break;
          }
          case 7: {
            sortingLayerID = input.ReadInt32();
            break;
          }
          case 8: {
            sortingOrder = input.ReadInt32();
            break;
          }
          case 9: {
            rotation = input.ReadFloat();
            break;
          }
        }
      }
    }
  }
  #endregion
}
