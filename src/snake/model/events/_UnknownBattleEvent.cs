/*
 * Represents a battle event whose polymorphic type number has no known class. It keeps that number
 * and the raw sub-message bytes so the event can be copied, compared and written back out without
 * being understood. ReadFrom takes the base fields 1, 2 and 4, plus the type number and bytes from
 * fields 999999 and 999998, and WriteSubMessageTo replays the bytes as they were. Applying it only
 * logs a warning, so the battle state is left unchanged.
 */
using Google.Protobuf;

namespace snake.model.events
{
  public class _UnknownBattleEvent : BattleEvent, IMessage<_UnknownBattleEvent>, System.IEquatable<_UnknownBattleEvent>, IDeepCloneable<_UnknownBattleEvent>
  {
    /// <summary>
    /// Type number read from field 999999; kept so the event still reports its type.
    /// </summary>
    public int _inheritanceType;

    public byte[] _inheritanceBytes;

    public _UnknownBattleEvent() {}

    public _UnknownBattleEvent(_UnknownBattleEvent other) : this()
    {
      tickNum = other.tickNum;
      if (other.eventKey != null) {
        eventKey = protobuf.Cloner.Clone<EventKey>(other.eventKey);
      } else {
        eventKey = null;
      }
      rejected = other.rejected;
      _inheritanceType = other._inheritanceType;
      // The array is assigned, not rebuilt, so the copy and the source refer to the same bytes.
      _inheritanceBytes = other._inheritanceBytes;
    }

    public override void ApplyEvent(BattleProcessContext context)
    {
      common.FPLogger.Warn("unknwon battle event for type " + _inheritanceType);
    }

    public _UnknownBattleEvent Clone()
    {
      return new _UnknownBattleEvent(this);
    }

    public override object CloneMessage()
    {
      return new _UnknownBattleEvent(this);
    }

    public override bool Equals(object other)
    {
      return Equals(other as _UnknownBattleEvent);
    }

    public bool Equals(_UnknownBattleEvent other)
    {
      if (object.ReferenceEquals(other, null)) {
        return false;
      }
      if (object.ReferenceEquals(other, this)) {
        return true;
      }
      if (tickNum != other.tickNum) return false;
      if (!protobuf.Comparator.Equals(eventKey, other.eventKey)) return false;
      if (rejected != other.rejected) return false;
      if (_inheritanceType != other._inheritanceType) return false;
      if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }

    public override int GetHashCode()
    {
      int hash = 1;
      if (tickNum != 0) hash ^= tickNum.GetHashCode();
      if (eventKey != null) hash ^= eventKey.GetHashCode();
      if (rejected != false) hash ^= rejected.GetHashCode();
      if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
      if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(CodedOutputStream output)
    {
      if (_inheritanceBytes != null) {
        // Bytes are written raw, with no tag or length of their own, so they must already be
        // encoded fields; for the same reason CalculateSubMessageSize counts exactly their length.
        output.WriteRawBytes(_inheritanceBytes);
      }
    }

    public override int CalculateSubMessageSize()
    {
      int size = 0;
      if (_inheritanceBytes != null) {
        size += _inheritanceBytes.Length;
      }
      return size;
    }

    public void MergeFrom(_UnknownBattleEvent other)
    {
      if (other == null) {
        return;
      }
      tickNum = other.tickNum;
      // Unlike the copy constructor, this merges into the existing key, creating one if missing,
      // rather than replacing it.
      if (other.eventKey != null) {
        if (eventKey == null) {
          eventKey = new EventKey();
        }
        eventKey.MergeFrom(other.eventKey);
      }
      rejected = other.rejected;
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }

    public override void ReadFrom(CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            tickNum = input.ReadInt32();
            break;
          }
          case 2: {
            // Repeated field 2 entries merge into the same EventKey.
            if (eventKey == null) {
              eventKey = new EventKey();
            }
            input.ReadMessage(eventKey);
            break;
          }
          case 4: {
            rejected = input.ReadBool();
            break;
          }
          case 999999: {
            _inheritanceType = input.ReadInt32();
            break;
          }
          case 999998: {
            _inheritanceBytes = input.ReadBytesArray();
            break;
          }
        }
      }
    }
  }
}
