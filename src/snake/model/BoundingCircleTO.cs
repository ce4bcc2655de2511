/*
 * Circle given by a center position and a radius, with protobuf-style serialization, equality,
 * hashing, merging and cloning, and two overlap tests between circles. The copy constructor clones
 * the center through protobuf.Cloner and MergeFrom merges into this circle's own LongPosition,
 * while the two-argument constructor keeps the reference it is given. A null center is written as
 * absent and read back by creating a new LongPosition.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using char16_t = System.Char;
using common;

namespace snake.model {
  
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public class BoundingCircleTO : pb::IMessage<BoundingCircleTO>, pb::IMessage,
      System.IEquatable<BoundingCircleTO>, pb::IDeepCloneable<BoundingCircleTO>
  {
    public snake.gameconfig.LongPosition center;

    public long radius;

    public BoundingCircleTO(gameconfig.LongPosition center, long radius) {
      this.center = center;
      this.radius = radius;
    }

    public BoundingCircleTO() {
    }

    public BoundingCircleTO(BoundingCircleTO other) : this() {
      if (other.center != null) {
        center = protobuf.Cloner.Clone(other.center);
      } else {
        center = null;
      }
      radius = other.radius;
    }
    
    /// <summary>
    /// This function supports 2 circles and cannot tell whether the circles are intersecting in
    /// sweeping context or not.
    /// </summary>
    public bool IntersectsSqrt(BoundingCircleTO other) {
      // Touching circles, where the distance equals the radius sum, are reported as not
      // intersecting.
      long centerDistance = snake.gameconfig.LongPosition.Distance(other.center, this.center);
      long rad = this.radius + other.radius;

      bool intersects = centerDistance < rad;
      return intersects;
    }
    
    /// <summary>
    /// Compares squared center distance with the squared radius sum, so no square root is taken;
    /// radii 3 and 4 with centers 7 apart give 49 &lt; 49, which is false.
    /// </summary>
    public bool IntersectsPow(BoundingCircleTO other) {
      snake.gameconfig.LongPosition difference = other.center - this.center;
      long centerDistance = difference.MagnitudeSq();
      long rad = this.radius + other.radius;
      rad = rad * rad;

      bool intersects = centerDistance < rad;
      return intersects;
    }

    public Circle ToCircle() {
      return new Circle(center.x, center.y, radius);
    }
    
    public override string ToString() {
      return string.Format("center:{0}, radius:{1}", center, radius);
    }

    public BoundingCircleTO Clone()
    {
      return new BoundingCircleTO(this);
    }
    
    public object CloneMessage()
    {
      return new BoundingCircleTO(this);
    }

    public override bool Equals(object other)
    {
      return Equals(other as BoundingCircleTO);
    }

    public bool Equals(BoundingCircleTO other)
    {
      if (ReferenceEquals(other, null))
      {
        return false;
      }
      if (ReferenceEquals(other, this))
      {
        return true;
      }
      if (!protobuf.Comparator.Equals(center, other.center)) return false;
      if (radius != other.radius) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (center != null) hash ^= center.GetHashCode();
      if (radius != 0L) hash ^= radius.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// The center goes out as a length-delimited message under field 1 only when set, and the
    /// radius as a varint under field 2 only when nonzero.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (center != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(center);
      }
      if (radius != 0L) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt64(radius);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (center != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(center);
      }
      if (radius != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(radius);
      }
      return size;
    }

    /// <summary>
    /// Merges the other center into this one, creating it first if absent, and overwrites the
    /// radius even when the other radius is zero.
    /// </summary>
    public void MergeFrom(BoundingCircleTO other) {
      if (other == null) {
        return;
      }
      if (other.center != null) {
        if (center == null) {
          center = new global::snake.gameconfig.LongPosition();
        }
        center.MergeFrom(other.center);
      }
      radius = other.radius;
    }

    /// <summary>
    /// A center read under field 1 is merged into the existing instance or a new one; unknown
    /// fields are skipped.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1:
            if (center == null) {
              center = new global::snake.gameconfig.LongPosition();
            }
            input.ReadMessage(center);
            break;
          case 2:
            radius = input.ReadInt64();
            break;
        }
      }
    }
    
  }

}

#endregion Designer generated code
