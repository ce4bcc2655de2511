/*
 * Request messages for a snake battle protocol, each implementing Google.Protobuf's IMessage with
 * its own encode, decode, copy and comparison code. Every message follows the same cycle:
 * CalculateSize predicts the byte count, WriteTo emits tag and value pairs, and ReadFrom loops
 * over tags until ReadTag returns 0, dispatching on field number and skipping unknown fields.
 * Scalar fields equal to zero are left out on write and in hashing, so an absent field reads back
 * as zero. Repeated fields hand encoding, copying, equality and hashing to protobuf.FieldCodec,
 * Cloner and Comparator, driven by a static FieldMeta per list. Two messages, ReqBattleTerminate
 * and ReqPing, have no fields and encode to zero bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.proto {
  public partial class ReqApplyBattleEvent : pb::IMessage<ReqApplyBattleEvent> {
    /// <summary>
    /// Events are kept in arrival order: ReadFrom adds one element per decoded value of field 1,
    /// and MergeFrom appends another message's list to the end.
    /// </summary>
    public scg::List<snake.model.events.BattleEvent> events = new scg::List<snake.model.events.BattleEvent>();
    /// <summary>
    /// The static descriptor for field 1 (length-delimited) is shared by WriteTo, CalculateSize and
    /// ReadFrom, so all three use the same tag and codec. The codec is built from
    /// BattleEventFieldReader.instance, which lets one list hold different BattleEvent subclasses.
    /// </summary>
    public static protobuf.FieldMeta<snake.model.events.BattleEvent> eventsMeta =
      new protobuf.FieldMeta<snake.model.events.BattleEvent>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.model.events.BattleEvent>(snake.model.events.BattleEventFieldReader.instance));

    public ReqApplyBattleEvent() {
    }

    /// <summary>
    /// Clone and CloneMessage both go through this copy constructor, which takes the list from
    /// protobuf.Cloner.Clone.
    /// </summary>
    public ReqApplyBattleEvent(ReqApplyBattleEvent other) : this() {
      events = protobuf.Cloner.Clone(other.events);
    }

    public ReqApplyBattleEvent Clone() {
      return new ReqApplyBattleEvent(this);
    }

    public object CloneMessage() {
      return new ReqApplyBattleEvent(this);
    }

    /// <summary>
    /// The 'as' cast gives null for an object of any other type, and the typed overload returns
    /// false for null.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as ReqApplyBattleEvent);
    }

    public bool Equals(ReqApplyBattleEvent other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality is decided by protobuf.Comparator. The reference checks above only
      // short-circuit the null and same-instance cases.
      if(!protobuf.Comparator.Equals(events, other.events)) return false;
      return true;
    }

    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each field's hash, so an instance with no list
      // contribution hashes to 1 XOR the comparator's value for the list.
      int hash = 1;
      hash ^= protobuf.Comparator.GetHashCode(events);
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, eventsMeta, events);
    }

    public int CalculateSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(eventsMeta, events);
      return size;
    }

    public void MergeFrom(ReqApplyBattleEvent other) {
      if (other == null) {
        return;
      }
      // Merging appends rather than replaces, so merging the same source twice duplicates its
      // events. A null source is ignored.
      events.AddRange(other.events);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Fields not matched by a case
      // are consumed by SkipLastField, so newer fields do not break older readers.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // ReadInto decodes field 1 and passes each value to the callback, which appends it to
            // the list.
            protobuf.FieldCodec.ReadInto(input, eventsMeta, v => events.Add(v));
            break;
          }
        }
      }
    }

  }

  public partial class ReqBattleTerminate : pb::IMessage<ReqBattleTerminate> {
    /// <summary>
    /// Has no fields: WriteTo writes nothing, CalculateSize is 0, every instance hashes to 1, and
    /// any two instances are equal.
    /// </summary>
    public ReqBattleTerminate() {
    }

    public ReqBattleTerminate(ReqBattleTerminate other) : this() {
    }

    public ReqBattleTerminate Clone() {
      return new ReqBattleTerminate(this);
    }

    public object CloneMessage() {
      return new ReqBattleTerminate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqBattleTerminate);
    }

    public bool Equals(ReqBattleTerminate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
    }

    public int CalculateSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(ReqBattleTerminate other) {
      if (other == null) {
        return;
      }
    }

    /// <summary>
    /// Reading still drains the stream, skipping every field, so a payload with extra fields is
    /// consumed without error.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }

  }

  public partial class ReqConfirmRemotePush : pb::IMessage<ReqConfirmRemotePush> {
    /// <summary>
    /// Zero is the default and is not written. A sender that needs to distinguish zero from absent
    /// cannot do so with this field.
    /// </summary>
    public int fromPlayerId;
    public int requestId;
    public ReqConfirmRemotePush() {
    }

    public ReqConfirmRemotePush(ReqConfirmRemotePush other) : this() {
      fromPlayerId = other.fromPlayerId;
      requestId = other.requestId;
    }

    public ReqConfirmRemotePush Clone() {
      return new ReqConfirmRemotePush(this);
    }

    public object CloneMessage() {
      return new ReqConfirmRemotePush(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqConfirmRemotePush);
    }

    public bool Equals(ReqConfirmRemotePush other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (fromPlayerId != other.fromPlayerId) return false;
      if (requestId != other.requestId) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Int32.GetHashCode returns the value itself. For example, fromPlayerId 3 and requestId 5
      // give 1^3^5 = 7, and swapping the two values gives the same hash.
      if (fromPlayerId != 0) hash ^= fromPlayerId.GetHashCode();
      if (requestId != 0) hash ^= requestId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Zero values are skipped here and in CalculateSize together, which keeps the predicted size
      // equal to the bytes written.
      if (fromPlayerId != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(fromPlayerId);
      }
      if (requestId != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(requestId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (fromPlayerId != 0) {
        // The tag costs one byte because (field 1 << 3) | varint = 8 fits in 7 bits. A value of
        // 300 needs 9 bits, so it takes 2 varint bytes, giving 3 in total. A negative int32 is
        // encoded as 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(fromPlayerId);
      }
      if (requestId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(requestId);
      }
      return size;
    }

    public void MergeFrom(ReqConfirmRemotePush other) {
      if (other == null) {
        return;
      }
      // Both fields are copied unconditionally, so a zero in the source overwrites a nonzero value
      // here.
      fromPlayerId = other.fromPlayerId;
      requestId = other.requestId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // The wire type is not checked in these cases; ReadInt32 assumes field 1 was sent as a
            // varint.
            fromPlayerId = input.ReadInt32();
            break;
          }
          case 2: {
            requestId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public partial class ReqConfirmSnakeKilled : pb::IMessage<ReqConfirmSnakeKilled> {
    public int snakeId;
    /// <summary>
    /// Unlike the int fields, this is a long written with WriteInt64, and the zero test uses 0L.
    /// </summary>
    public long respawnTick;
    public int killedByMappedPlayerId;
    public ReqConfirmSnakeKilled() {
    }

    public ReqConfirmSnakeKilled(ReqConfirmSnakeKilled other) : this() {
      snakeId = other.snakeId;
      respawnTick = other.respawnTick;
      killedByMappedPlayerId = other.killedByMappedPlayerId;
    }

    public ReqConfirmSnakeKilled Clone() {
      return new ReqConfirmSnakeKilled(this);
    }

    public object CloneMessage() {
      return new ReqConfirmSnakeKilled(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqConfirmSnakeKilled);
    }

    public bool Equals(ReqConfirmSnakeKilled other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (snakeId != other.snakeId) return false;
      if (respawnTick != other.respawnTick) return false;
      if (killedByMappedPlayerId != other.killedByMappedPlayerId) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (snakeId != 0) hash ^= snakeId.GetHashCode();
      // Int64.GetHashCode folds the high and low 32 bits together, so a tick that fits in 32 bits
      // hashes to its own value.
      if (respawnTick != 0L) hash ^= respawnTick.GetHashCode();
      if (killedByMappedPlayerId != 0) hash ^= killedByMappedPlayerId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (snakeId != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(snakeId);
      }
      if (respawnTick != 0L) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt64(respawnTick);
      }
      if (killedByMappedPlayerId != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt32(killedByMappedPlayerId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (snakeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(snakeId);
      }
      // Example: snakeId 7, respawnTick 1000 and killedByMappedPlayerId 0 give (1+1) + (1+2) = 5
      // bytes, because 1000 needs 10 bits and therefore two varint bytes. The zero field adds
      // nothing.
      if (respawnTick != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(respawnTick);
      }
      if (killedByMappedPlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(killedByMappedPlayerId);
      }
      return size;
    }

    public void MergeFrom(ReqConfirmSnakeKilled other) {
      if (other == null) {
        return;
      }
      snakeId = other.snakeId;
      // As in the other scalar messages, the source values replace these three fields wholesale,
      // zeros included.
      respawnTick = other.respawnTick;
      killedByMappedPlayerId = other.killedByMappedPlayerId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            snakeId = input.ReadInt32();
            break;
          }
          case 2: {
            respawnTick = input.ReadInt64();
            break;
          }
          case 3: {
            killedByMappedPlayerId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public partial class ReqEndBattle : pb::IMessage<ReqEndBattle> {
    /// <summary>
    /// The tick is an int here, while ReqConfirmSnakeKilled carries its tick as a long. A
    /// currentTick of 0 produces an empty message that reads back as 0.
    /// </summary>
    public int currentTick;
    public ReqEndBattle() {
    }

    public ReqEndBattle(ReqEndBattle other) : this() {
      currentTick = other.currentTick;
    }

    public ReqEndBattle Clone() {
      return new ReqEndBattle(this);
    }

    public object CloneMessage() {
      return new ReqEndBattle(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqEndBattle);
    }

    public bool Equals(ReqEndBattle other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (currentTick != other.currentTick) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (currentTick != 0) hash ^= currentTick.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (currentTick != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(currentTick);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (currentTick != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(currentTick);
      }
      return size;
    }

    public void MergeFrom(ReqEndBattle other) {
      if (other == null) {
        return;
      }
      currentTick = other.currentTick;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            currentTick = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  public partial class ReqGetMissingEvent : pb::IMessage<ReqGetMissingEvent> {
    public scg::List<snake.model.events.EventKey> eventKey = new scg::List<snake.model.events.EventKey>();
    /// <summary>
    /// The codec builds a fresh EventKey through the supplied factory for each decoded element,
    /// then fills it from the stream.
    /// </summary>
    public static protobuf.FieldMeta<snake.model.events.EventKey> eventKeyMeta =
      new protobuf.FieldMeta<snake.model.events.EventKey>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.model.events.EventKey>(() => new snake.model.events.EventKey()));

    public ReqGetMissingEvent() {
    }

    public ReqGetMissingEvent(ReqGetMissingEvent other) : this() {
      // The copy constructor takes its list from protobuf.Cloner.Clone, as ReqApplyBattleEvent
      // does for events.
      eventKey = protobuf.Cloner.Clone(other.eventKey);
    }

    public ReqGetMissingEvent Clone() {
      return new ReqGetMissingEvent(this);
    }

    public object CloneMessage() {
      return new ReqGetMissingEvent(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqGetMissingEvent);
    }

    public bool Equals(ReqGetMissingEvent other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(eventKey, other.eventKey)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= protobuf.Comparator.GetHashCode(eventKey);
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, eventKeyMeta, eventKey);
    }

    public int CalculateSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(eventKeyMeta, eventKey);
      return size;
    }

    public void MergeFrom(ReqGetMissingEvent other) {
      if (other == null) {
        return;
      }
      // Appends the source keys, so duplicates are kept. A null source is ignored.
      eventKey.AddRange(other.eventKey);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // Every occurrence of field 1 adds one key, so a list split across several tag
            // occurrences is rebuilt in order.
            protobuf.FieldCodec.ReadInto(input, eventKeyMeta, v => eventKey.Add(v));
            break;
          }
        }
      }
    }

  }

  public partial class ReqPing : pb::IMessage<ReqPing> {
    /// <summary>
    /// Has no fields, like ReqBattleTerminate. Its encoding is empty and all instances are equal
    /// with hash 1.
    /// </summary>
    public ReqPing() {
    }

    public ReqPing(ReqPing other) : this() {
    }

    public ReqPing Clone() {
      return new ReqPing(this);
    }

    public object CloneMessage() {
      return new ReqPing(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqPing);
    }

    public bool Equals(ReqPing other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
    }

    public int CalculateSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(ReqPing other) {
      if (other == null) {
        return;
      }
    }

    /// <summary>
    /// The loop exists only to consume and skip any fields present, leaving the stream positioned
    /// past this message.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }

  }

}


#endregion Designer generated code
