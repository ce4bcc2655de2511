/*
 * Records one turning point as a protobuf message with a position, a direction and a turn type.
 * Encoding, size, decoding, merging, equality and copying all walk these three fields. The
 * position is handled as a nested message and the two enums as varints.
 */
using System;
using Google.Protobuf;

namespace snake.model {
  public class TurningPoint : IMessage<TurningPoint>, IEquatable<TurningPoint>, IDeepCloneable<TurningPoint> {
    public snake.gameconfig.LongPosition position;
    public snake.gameconfig.Direction direction;
    public TurningPointType turnType;

    public TurningPoint() {
    }

    /// <summary>
    /// The position goes through protobuf.Cloner, and the two enums are value types that copy
    /// directly.
    /// </summary>
    public TurningPoint(TurningPoint other) {
      if (other.position != null) {
        position = protobuf.Cloner.Clone<snake.gameconfig.LongPosition>(other.position);
      } else {
        position = null;
      }
      direction = other.direction;
      turnType = other.turnType;
    }

    public TurningPoint Clone() {
      return new TurningPoint(this);
    }

    public object CloneMessage() {
      return new TurningPoint(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TurningPoint);
    }
    public bool Equals(TurningPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(position, other.position)) return false;
      if (direction != other.direction) return false;
      if (turnType != other.turnType) return false;
      return true;
    }

    /// <summary>
    /// Enums at their zero value are left out of the hash, in the same way WriteTo omits them.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (position != null) {
        hash ^= position.GetHashCode();
      }
      if (direction != 0) {
        hash ^= direction.GetHashCode();
      }
      if (turnType != 0) {
        hash ^= turnType.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Tag 10 is field 1 length-delimited, 16 is field 2 varint and 24 is field 3 varint. Enums are
    /// written as their int value, so an enum at 0 produces no bytes and reads back as 0.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (position != null) {
        output.WriteRawTag(10);
        output.WriteMessage(position);
      }
      if (direction != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) direction);
      }
      if (turnType != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) turnType);
      }
    }

    /// <summary>
    /// Must stay in step with WriteTo. Each present field costs one tag byte plus its payload; for
    /// example, a direction with int value 3 adds 1 + 1 = 2.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (position != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(position);
      }
      if (direction != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) direction);
      }
      if (turnType != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) turnType);
      }
      return size;
    }

    public void MergeFrom(TurningPoint other) {
      if (other == null) {
        return;
      }
      if (other.position != null) {
        if (position == null) {
          position = new snake.gameconfig.LongPosition();
        }
        position.MergeFrom(other.position);
      }
      direction = other.direction;
      turnType = other.turnType;
    }

    /// <summary>
    /// Enum values are cast straight from the int that was read, so a number with no named member
    /// is kept as it is. Unknown field numbers are skipped.
    /// </summary>
    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            if (position == null) {
              position = new snake.gameconfig.LongPosition();
            }
            input.ReadMessage(position);
            break;
          }
          case 2: {
            direction = (snake.gameconfig.Direction) input.ReadEnum();
            break;
          }
          case 3: {
            turnType = (TurningPointType) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}
