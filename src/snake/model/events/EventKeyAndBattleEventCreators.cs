/*
 * Supplies factories for battle event messages and defines EventKey, a two-integer message with a
 * mapped player id and a sequence id. It also provides BattleEventFieldReader, which decodes the
 * shared base fields of a polymorphic BattleEvent for PolyMessageBuilder. The reader handles
 * fields 1, 2 and 4, with field 2 holding an EventKey. It skips any other number and flags it
 * ignore, so the caller can pass over it.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;

namespace snake.model.events
{
  public class _UnknownBattleEventCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new _UnknownBattleEvent();
    }

  }

  public class EventKey : IMessage<EventKey>, IEquatable<EventKey>, IDeepCloneable<EventKey> {
    public int mappedPlayerId;
    public int seqId;

    public EventKey() {}
    public EventKey(EventKey other) : this() {
      mappedPlayerId = other.mappedPlayerId;
      seqId = other.seqId;
    }

    public EventKey Clone() {
      return new EventKey(this);
    }

    public object CloneMessage()
    {
      return new EventKey(this);
    }

    public override bool Equals(object other) {
      return Equals(other as EventKey);
    }

    public bool Equals(EventKey other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (mappedPlayerId != other.mappedPlayerId) return false;
      if (seqId != other.seqId) return false;
      return true;
    }

    /// <summary>
    /// XOR of the two ids when non-zero, so an equal pair cancels out. For example, player 7 with
    /// seq 7 hashes to 1, the same as a key whose ids are both 0.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 1;
      if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
      if (seqId != 0) hash ^= seqId.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Zero ids are left off the wire. A new EventKey read back from those bytes gets 0 for both,
    /// which matches the original.
    /// </summary>
    public void WriteTo(CodedOutputStream output) {
      if (mappedPlayerId != 0) {
        output.WriteTag(1, WireFormat.WireType.Varint);
        output.WriteInt32(this.mappedPlayerId);
      }
      if (seqId != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(this.seqId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (mappedPlayerId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(mappedPlayerId);
      }
      if (seqId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(seqId);
      }
      return size;
    }

    /// <summary>
    /// Both ids are overwritten, zeros included, so merging is the same as copying.
    /// </summary>
    public void MergeFrom(EventKey other) {
      if (other == null) {
        return;
      }
      mappedPlayerId = other.mappedPlayerId;
      seqId = other.seqId;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            mappedPlayerId = input.ReadInt32();
            break;
          }
          case 2: {
            seqId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public class BattleEventFieldReader : protobuf.IPolyMessageFieldReader {
    public static BattleEventFieldReader instance = new BattleEventFieldReader();
    /// <summary>
    /// Each call decodes exactly one field whose tag has already been read, and returns its number
    /// together with the value or the ignore flag.
    /// </summary>
    public protobuf.IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input) {
      var res = new protobuf.IPolyFieldValue(fieldNumber);
      switch(fieldNumber) {
        default: {
          input.SkipLastField();
          res.ignore = true;
          break;
        }
        case 1: {
          int value = 0;
          value = input.ReadInt32();
          res.value = value;
          break;
        }
        case 2: {
          // The null check always passes, so each occurrence of field 2 is read into a new
          // EventKey.
          snake.model.events.EventKey value = null;
          if (value == null) {
            value = new snake.model.events.EventKey();
          }
          input.ReadMessage(value);
          res.value = value;
          break;
        }
        case 4: {
          bool value = false;
          value = input.ReadBool();
          res.value = value;
          break;
        }
      }
      return res;
    }

    public Type GetAbstractionType() {
      return typeof(snake.model.events.BattleEvent);
    }

  }

  public class ApplySpellEventCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ApplySpellEvent();
    }

  }

  public class ApplySnakeSpellEventCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ApplySnakeSpellEvent();
    }

  }

  public class ReviveSnakeEventCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ReviveSnakeEvent();
    }

  }

  public class ChangeDirectionEventCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ChangeDirectionEvent();
    }

  }

  public class ChangeSpeedEventCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ChangeSpeedEvent();
    }

  }

}
