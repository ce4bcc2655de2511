/*
 * Axis-aligned rectangle stored as a minimum corner plus width and height, with protobuf-style
 * serialization, equality, hashing and cloning over those four fields. Constructors build it from
 * a direction and distance, two corners, a center with radius or size, or a rectangle; all but the
 * empty and copy constructors also cache the far corner in maxX and maxY. Grow uses those cached
 * corners to enlarge the box, and the tile helpers treat 1000 units as one tile.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using char16_t = System.Char;
using snake.gameconfig;

namespace snake.model {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public class BoundingBoxTO : pb::IMessage<BoundingBoxTO>, pb::IMessage,
      System.IEquatable<BoundingBoxTO>, pb::IDeepCloneable<BoundingBoxTO>
  {
    public long x;
    public long y;
    public long width;
    public long height;

    /// <summary>
    /// Builds a strip running distance units from start in the given direction and diameter wide,
    /// centered across start; North and East extend toward larger coordinates. Start (5000, 5000),
    /// North, distance 3000 and diameter 1000 give x 4500, y 5000, width 1000, height 3000.
    /// </summary>
    public BoundingBoxTO(LongPosition start, Direction direction, long distance, long diameter = 1000) {
      switch (direction) {
        case Direction.North: {
          x = start.x - diameter / 2;
          y = start.y;
          width = diameter;
          height = distance;
          break;
        }
        case Direction.South: {
          x = start.x - diameter / 2;
          y = start.y - distance;
          width = diameter;
          height = distance;
          break;
        }
        case Direction.West: {
          x = start.x - distance;
          y = start.y - diameter / 2;
          width = distance;
          height = diameter;
          break;
        }
        case Direction.East: {
          x = start.x;
          y = start.y - diameter / 2;
          width = distance;
          height = diameter;
          break;
        }
      }
      InitMaxCoordinates();
    }

    /// <summary>
    /// Spans both points and pads each side by offset; (1000, 4000) and (3000, 2000) with offset
    /// 100 give x 900, y 1900, width 2200, height 2200.
    /// </summary>
    public BoundingBoxTO(LongPosition position1, LongPosition position2, long offset = 0) {
      x = System.Math.Min(position1.x, position2.x) - offset;
      y = System.Math.Min(position1.y, position2.y) - offset;
      width = (long) System.Math.Abs(position1.x - position2.x) + 2 * offset;
      height = (long) System.Math.Abs(position1.y - position2.y) + 2 * offset;
      InitMaxCoordinates();
    }

    /// <summary>
    /// Shrinks the given rectangle inward by padding on every side, so width and height each lose
    /// twice the padding.
    /// </summary>
    public BoundingBoxTO(long minX, long minY, long width, long height, long padding) {
      x = minX + padding;
      y = minY + padding;
      this.width = width - 2 * padding;
      this.height = height - 2 * padding;
      InitMaxCoordinates();
    }
    
    public BoundingBoxTO(long minX, long minY, long width, long height) {
      x = minX;
      y = minY;
      this.width = width;
      this.height = height;
      InitMaxCoordinates();
    }

    public BoundingBoxTO(common.Rectangle rect) {
      x = rect.x;
      y = rect.y;
      width = rect.width;
      height = rect.height;
      InitMaxCoordinates();
    }
    
    public BoundingBoxTO(long centerX, long centerY, long radius) {
      x = centerX - radius;
      y = centerY - radius;
      width = 2 * radius;
      height = 2 * radius;
      InitMaxCoordinates();
    }
    
    public BoundingBoxTO(LongPosition center, long radius) {
      SetBB(center, radius);
    }
    
    /// <summary>
    /// Odd sizes put the center one unit past the midpoint, because the half-size is taken by
    /// integer division.
    /// </summary>
    public BoundingBoxTO(LongPosition center, long width, long height) {
      this.x = center.x - width / 2;
      this.y = center.y - height / 2;
      this.width = width;
      this.height = height;
      InitMaxCoordinates();
    }

    public BoundingBoxTO() {
    }

    public BoundingBoxTO(BoundingBoxTO other) : this() {
      x = other.x;
      y = other.y;
      width = other.width;
      height = other.height;
    }
    
    public long GetWidth() {
      return width;
    }

    public long GetHeight() {
      return height;
    }

    public LongPosition GetIntPositionCenter() {
      long centerX = x + width / 2;
      long centerY = y + height / 2;
      return new LongPosition((int) centerX, (int) centerY);
    }

    long maxX;
    long maxY;

    /// <summary>
    /// The cached far corner has to be refreshed after x, y, width or height change, because Grow
    /// reads maxX and maxY instead of recomputing them.
    /// </summary>
    void InitMaxCoordinates() {
      maxX = x + width;
      maxY = y + height;
    }

    /// <summary>
    /// Takes the smaller minimum corner and the larger cached far corner of both boxes, then
    /// derives width and height from them; (0, 0, 10, 10) grown by (5, 5, 10, 10) becomes (0, 0,
    /// 15, 15).
    /// </summary>
    public void Grow(BoundingBoxTO other) {
      if (x > other.x) {
        x = other.x;
      }

      if (y > other.y) {
        y = other.y;
      }

      if (maxX < other.maxX) {
        maxX = other.maxX;
      }

      if (maxY < other.maxY) {
        maxY = other.maxY;
      }

      width = System.Math.Abs(maxX - x);
      height = System.Math.Abs(maxY - y);
    }
    
    /// <summary>
    /// Strict comparisons, so boxes that only share an edge, one ending at x 10 and another
    /// starting at x 10, do not intersect.
    /// </summary>
    public bool Intersects(BoundingBoxTO other) {
      bool xIntersect = x < other.x + other.width && x + width > other.x;
      bool yIntersect = y < other.y + other.height && y + height > other.y;
      return xIntersect && yIntersect;
    }

    /// <summary>
    /// Sets the minimum to the largest long and the far corner to the smallest, so the next Grow
    /// adopts the other box's bounds unchanged.
    /// </summary>
    public void Reset() {
      x = long.MaxValue;
      y = long.MaxValue;
      width = long.MinValue;
      height = long.MinValue;
      maxX = long.MinValue;
      maxY = long.MinValue;
    }

    public common.Rectangle toRectangle()
    {
      return new common.Rectangle(x, y, width, height);
    }

    public void Offset(long offset)
    {
      this.x -= offset;
      this.y -= offset;
      this.width -= offset;
      this.height -= offset;
      
    }

    public override string ToString() {
      string str = string.Format("x:{0}, y:{1} - width:{2}, height:{3}",x,y,width,height);
      return str;
    }

    public void SetBB(LongPosition center, long radius) {
      this.x = center.x - radius;
      this.y = center.y - radius;
      this.width = 2 * radius;
      this.height = 2 * radius;
      InitMaxCoordinates();
    }
    
    public BoundingBoxTO Clone() {
      return new BoundingBoxTO(this);
    }
    
    public object CloneMessage() {
      return new BoundingBoxTO(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as BoundingBoxTO);
    }

    /// <summary>
    /// Equality and the hash use only x, y, width and height; the cached far corner is not
    /// compared.
    /// </summary>
    public bool Equals(BoundingBoxTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (x != other.x) return false;
      if (y != other.y) return false;
      if (width != other.width) return false;
      if (height != other.height) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (x != 0L) hash ^= x.GetHashCode();
      if (y != 0L) hash ^= y.GetHashCode();
      if (width != 0L) hash ^= width.GetHashCode();
      if (height != 0L) hash ^= height.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes each nonzero field as a varint under field numbers 1 to 4; zero fields are left out,
    /// which reads back as protobuf's default of zero.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (x != 0L) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt64(x);
      }
      if (y != 0L) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt64(y);
      }
      if (width != 0L) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt64(width);
      }
      if (height != 0L) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteInt64(height);
      }
    }

    /// <summary>
    /// Each present field costs one tag byte, enough for field numbers below 16, plus its varint
    /// size.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (x != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(x);
      }
      if (y != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(y);
      }
      if (width != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(width);
      }
      if (height != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(height);
      }
      return size;
    }

    public void MergeFrom(BoundingBoxTO other) {
      if (other == null) {
        return;
      }
      x = other.x;
      y = other.y;
      width = other.width;
      height = other.height;
    }

    /// <summary>
    /// Reads tags until input ends and skips unknown field numbers; fields absent from the input
    /// keep their current values, and maxX and maxY are not refreshed.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            x = input.ReadInt64();
            break;
          case 2:
            y = input.ReadInt64();
            break;
          case 3:
            width = input.ReadInt64();
            break;
          case 4:
            height = input.ReadInt64();
            break;
        }
      }
    }

    /// <summary>
    /// Center in tile units as floats; x 2000 with width 1000 gives 2.5.
    /// </summary>
    public UnityEngine.Vector2 GetCenter()
    {
      return new UnityEngine.Vector2((x + width / 2) / 1000.0f, (y + height / 2) / 1000.0f);
    }

    /// <summary>
    /// Walks the box in 1000-unit steps from its minimum corner and turns each point into a tile
    /// index by integer division; x 2000, y 0, width 2000, height 1000 yields (2, 0) and (3, 0).
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.Vector2> GetTilesInBound()
    {
      System.Collections.Generic.List<UnityEngine.Vector2> tilesInBound = new System.Collections.Generic.List<UnityEngine.Vector2>();
      for (long i = 0 ;i < width; i += 1000)
      {
        for (long j = 0; j < height; j += 1000)
        {
          tilesInBound.Add(new UnityEngine.Vector2((x + i)/1000, (y + j)/1000));
        }
      }
      return tilesInBound;
    }
    
    /// <summary>
    /// Same stepping, but indexes are relative to the box's own corner and start at (0, 0).
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.Vector2> GetRelativeTilePositionsInBound()
    {
      System.Collections.Generic.List<UnityEngine.Vector2> tilesInBound = new System.Collections.Generic.List<UnityEngine.Vector2>();
      for (long i = 0 ;i < width; i += 1000)
      {
        for (long j = 0; j < height; j += 1000)
        {
          tilesInBound.Add(new UnityEngine.Vector2(i/1000, j/1000));
        }
      }
      return tilesInBound;
    }
  }

}

#endregion Designer generated code
