/*
 * Two hand-written protobuf message classes: a battle RPC response, and a ticket that pairs a
 * battle id with a player id and a timestamp. Each class must keep WriteTo, CalculateSize and
 * ReadFrom on the same field numbers and wire types; the size returned by CalculateSize must equal
 * the bytes WriteTo emits. ReadFrom dispatches on each tag's field number and skips unknown ones.
 * The copy constructor runs the two repeated lists through protobuf.Cloner. MergeFrom overwrites
 * every scalar and appends the lists.
 */
namespace snake.proto {
  public class BattleRpcResponse : Google.Protobuf.IMessage<BattleRpcResponse>, Google.Protobuf.IMessage, System.IEquatable<BattleRpcResponse>, Google.Protobuf.IDeepCloneable<BattleRpcResponse>  {
    public long requestTime;
    /// <summary>
    /// Descriptor for repeated field 7; its codec builds each element by calling the given factory
    /// for a fresh BattleRemotePush, and FieldCodec uses it for writing, sizing and reading.
    /// </summary>
    public static protobuf.FieldMeta<snake.proto.BattleRemotePush> remotePushesMeta = new protobuf.FieldMeta<snake.proto.BattleRemotePush>(false, 7, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.proto.BattleRemotePush>(delegate() { return new snake.proto.BattleRemotePush(); }));
    public snake.proto.BattleRequestType reqType;
    public byte[] respPayload;
    public snake.proto.BattleRequestResultStatus status;
    public string errorMessage;
    public System.Collections.Generic.List<snake.proto.BattleRemotePush> remotePushes = new System.Collections.Generic.List<snake.proto.BattleRemotePush>();
    public long serverTime;
    /// <summary>
    /// Descriptor for repeated field 11, whose elements go through a PolyMessageClassCodec built on
    /// BattleEventFieldReader.instance instead of a single constructor.
    /// </summary>
    public static protobuf.FieldMeta<snake.model.events.BattleEvent> battleEventMeta = new protobuf.FieldMeta<snake.model.events.BattleEvent>(false, 11, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.model.events.BattleEvent>(snake.model.events.BattleEventFieldReader.instance));
    public System.Collections.Generic.List<snake.model.events.BattleEvent> battleEvent = new System.Collections.Generic.List<snake.model.events.BattleEvent>();
    public BattleRpcResponse() {
    }

    /// <summary>
    /// Scalars and strings are assigned directly, and respPayload is an array, so the copy and the
    /// source refer to the same byte array; only the two lists go through Cloner.Clone.
    /// </summary>
    public BattleRpcResponse(snake.proto.BattleRpcResponse other) : this() {
      requestTime = other.requestTime;
      reqType = other.reqType;
      respPayload = other.respPayload;
      status = other.status;
      remotePushes = protobuf.Cloner.Clone(other.remotePushes);
      errorMessage = other.errorMessage;
      serverTime = other.serverTime;
      battleEvent = protobuf.Cloner.Clone(other.battleEvent);
    }

    public snake.proto.BattleRpcResponse Clone() {
      return new snake.proto.BattleRpcResponse(this);
    }

    public object CloneMessage() {
      return new snake.proto.BattleRpcResponse(this);
    }

    public override bool Equals(object other) {
      return Equals(other as snake.proto.BattleRpcResponse);
    }

    /// <summary>
    /// Checks fields in declaration order and returns false at the first mismatch; byte arrays,
    /// strings and lists go through protobuf.Comparator rather than ==.
    /// </summary>
    public bool Equals(snake.proto.BattleRpcResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (requestTime != other.requestTime) return false;
      if (reqType != other.reqType) return false;
      if (!protobuf.Comparator.Equals(respPayload, other.respPayload)) return false;
      if (status != other.status) return false;
      if(!protobuf.Comparator.Equals(remotePushes, other.remotePushes)) return false;
      if (!protobuf.Comparator.Equals(errorMessage, other.errorMessage)) return false;
      if (serverTime != other.serverTime) return false;
      if(!protobuf.Comparator.Equals(battleEvent, other.battleEvent)) return false;
      return true;
    }

    /// <summary>
    /// Fields at their default value add nothing to the hash, so an unset field and one explicitly
    /// set to its default hash the same.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (requestTime != 0L) hash ^= requestTime.GetHashCode();
      if (reqType != default(snake.proto.BattleRequestType)) hash ^= reqType.GetHashCode();
      if (respPayload != null) hash ^= respPayload.GetHashCode();
      if (status != default(snake.proto.BattleRequestResultStatus)) hash ^= status.GetHashCode();
      hash ^= remotePushes.GetHashCode();
      if (errorMessage != null && errorMessage.Length != 0) hash ^= errorMessage.GetHashCode();
      if (serverTime != 0L) hash ^= serverTime.GetHashCode();
      hash ^= battleEvent.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Fields go out in ascending field number, and each scalar is written only when it differs
    /// from its default.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (requestTime != 0L) {
        output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt64(requestTime);
      }
      if (reqType != default(snake.proto.BattleRequestType)) {
        output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) reqType);
      }
      // The test is for null only, so an empty payload still emits tag 4 with a zero length and
      // reads back as an empty array.
      if (respPayload != null) {
        output.WriteTag(4, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteBytes(respPayload);
      }
      if (status != default(snake.proto.BattleRequestResultStatus)) {
        output.WriteTag(6, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) status);
      }
      // FieldCodec writes each list element using the tag number and wire type held in the
      // descriptor.
      protobuf.FieldCodec.WriteTo(output, remotePushesMeta, this.remotePushes);
      if (errorMessage != null) {
        output.WriteTag(8, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(errorMessage);
      }
      if (serverTime != 0L) {
        output.WriteTag(9, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt64(serverTime);
      }
      protobuf.FieldCodec.WriteTo(output, battleEventMeta, this.battleEvent);
    }

    /// <summary>
    /// Must mirror WriteTo branch for branch, or the computed size will not match the bytes
    /// written.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (requestTime != 0L) {
        // The leading 1 is the tag byte: a tag is (field << 3) | wireType, and the largest used
        // here is 11 << 3 | 2 = 90, which is below 128 and so fits in one varint byte.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(requestTime);
      }
      if (reqType != default(snake.proto.BattleRequestType)) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) reqType);
      }
      if (respPayload != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(respPayload);
      }
      if (status != default(snake.proto.BattleRequestResultStatus)) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) status);
      }
      size += protobuf.FieldCodec.CalculateSize(remotePushesMeta, this.remotePushes);
      if (errorMessage != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(errorMessage);
      }
      if (serverTime != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(serverTime);
      }
      size += protobuf.FieldCodec.CalculateSize(battleEventMeta, this.battleEvent);
      return size;
    }

    /// <summary>
    /// Unlike the null check on other, scalars are copied with no default test, so a zero or null
    /// in other replaces a value already set here; lists grow by appending.
    /// </summary>
    public void MergeFrom(snake.proto.BattleRpcResponse other) {
      if (other == null) {
        return;
      }
      requestTime = other.requestTime;
      reqType = other.reqType;
      respPayload = other.respPayload;
      status = other.status;
      remotePushes.AddRange(other.remotePushes);
      errorMessage = other.errorMessage;
      serverTime = other.serverTime;
      battleEvent.AddRange(other.battleEvent);
    }

    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 at the end of input, which ends the loop; when a scalar appears twice,
      // the later value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers, including the unused 1, 5 and 10, are skipped, so newer senders
          // stay readable.
          default:
            input.SkipLastField();
            break;
          case 2: {
            requestTime = input.ReadInt64();
            break;
          }
          case 3: {
            // The cast does no range check, so a number with no named enum member is kept as that
            // raw value.
            reqType = (snake.proto.BattleRequestType) input.ReadEnum();
            break;
          }
          case 4: {
            respPayload = input.ReadBytesArray();
            break;
          }
          case 6: {
            status = (snake.proto.BattleRequestResultStatus) input.ReadEnum();
            break;
          }
          case 7: {
            // Each decoded element is appended, so calling ReadFrom on a non-empty instance
            // accumulates elements instead of replacing them.
            protobuf.FieldCodec.ReadInto(input, remotePushesMeta, v => { remotePushes.Add(v); });
            break;
          }
          case 8: {
            errorMessage = input.ReadString();
            break;
          }
          case 9: {
            serverTime = input.ReadInt64();
            break;
          }
          case 11: {
            protobuf.FieldCodec.ReadInto(input, battleEventMeta, v => { battleEvent.Add(v); });
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Three scalar fields numbered 1 to 3, following the same write, size, read and merge pattern as
  /// the response above.
  /// </summary>
  public class BattleTicket : Google.Protobuf.IMessage<BattleTicket>, Google.Protobuf.IMessage, System.IEquatable<BattleTicket>, Google.Protobuf.IDeepCloneable<BattleTicket>  {
    public string battleId;
    public int mappedPlayerId;
    public long timestamp;
    public BattleTicket() {
    }

    public BattleTicket(snake.proto.BattleTicket other) : this() {
      battleId = other.battleId;
      mappedPlayerId = other.mappedPlayerId;
      timestamp = other.timestamp;
    }

    public snake.proto.BattleTicket Clone() {
      return new snake.proto.BattleTicket(this);
    }

    public object CloneMessage() {
      return new snake.proto.BattleTicket(this);
    }

    public override bool Equals(object other) {
      return Equals(other as snake.proto.BattleTicket);
    }

    public bool Equals(snake.proto.BattleTicket other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(battleId, other.battleId)) return false;
      if (mappedPlayerId != other.mappedPlayerId) return false;
      if (timestamp != other.timestamp) return false;
      return true;
    }

    /// <summary>
    /// An empty or null battleId contributes nothing, matching the default-skipping used for the
    /// two numeric fields.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (battleId != null && battleId.Length != 0) hash ^= battleId.GetHashCode();
      if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
      if (timestamp != 0L) hash ^= timestamp.GetHashCode();
      return hash;
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Only null suppresses the field, so an empty battleId is still written with tag 1 and a
      // zero length.
      if (battleId != null) {
        output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(battleId);
      }
      // A negative id is encoded as a sign-extended varint, which takes ten bytes;
      // ComputeInt32Size accounts for this in CalculateSize.
      if (mappedPlayerId != 0) {
        output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(mappedPlayerId);
      }
      if (timestamp != 0L) {
        output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt64(timestamp);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (battleId != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(battleId);
      }
      if (mappedPlayerId != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(mappedPlayerId);
      }
      if (timestamp != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(timestamp);
      }
      return size;
    }

    /// <summary>
    /// Plain overwrite of all three fields, even when other holds defaults; a null other leaves
    /// this instance unchanged.
    /// </summary>
    public void MergeFrom(snake.proto.BattleTicket other) {
      if (other == null) {
        return;
      }
      battleId = other.battleId;
      mappedPlayerId = other.mappedPlayerId;
      timestamp = other.timestamp;
    }

    /// <summary>
    /// Reads until end of input, keeping the last value seen for each field and skipping any
    /// unknown field number.
    /// </summary>
    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            battleId = input.ReadString();
            break;
          }
          case 2: {
            mappedPlayerId = input.ReadInt32();
            break;
          }
          case 3: {
            timestamp = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

}
