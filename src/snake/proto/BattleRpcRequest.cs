/*
 * Wraps one battle request as protobuf fields 2 to 6: a string, the request type, an int action
 * sequence number, a raw payload and a 64-bit timestamp. WriteTo and CalculateSize must walk the
 * fields identically so that any enclosing length prefix is right, and ReadFrom accepts the fields
 * in any order. Copying and merging assign the payload array rather than duplicating it.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.proto {
  public class BattleRpcRequest : IMessage<BattleRpcRequest>, IEquatable<BattleRpcRequest>, IDeepCloneable<BattleRpcRequest> {
    public string battleTicket;
    public BattleRequestType reqType;
    public int actionSeqId;
    public byte[] reqPayload;
    public long timestamp;

    public BattleRpcRequest() {
    }

    /// <summary>
    /// Strings are immutable, so sharing battleTicket needs no copy, but reqPayload ends up as the
    /// same array object in both instances.
    /// </summary>
    public BattleRpcRequest(BattleRpcRequest other) {
      battleTicket = other.battleTicket;
      reqType = other.reqType;
      actionSeqId = other.actionSeqId;
      reqPayload = other.reqPayload;
      timestamp = other.timestamp;
    }

    public BattleRpcRequest Clone() {
      return new BattleRpcRequest(this);
    }

    public object CloneMessage() {
      return new BattleRpcRequest(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BattleRpcRequest);
    }
    public bool Equals(BattleRpcRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(battleTicket, other.battleTicket)) return false;
      if (reqType != other.reqType) return false;
      if (actionSeqId != other.actionSeqId) return false;
      if (!protobuf.Comparator.Equals(reqPayload, other.reqPayload)) return false;
      if (timestamp != other.timestamp) return false;
      return true;
    }

    /// <summary>
    /// Unlike WriteTo, this treats an empty string the same as null. The payload hashes by array
    /// reference.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (battleTicket != null && battleTicket.Length != 0) {
        hash ^= battleTicket.GetHashCode();
      }
      if (reqType != 0) {
        hash ^= reqType.GetHashCode();
      }
      if (actionSeqId != 0) {
        hash ^= actionSeqId.GetHashCode();
      }
      if (reqPayload != null) {
        hash ^= reqPayload.GetHashCode();
      }
      if (timestamp != 0L) {
        hash ^= timestamp.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Tag 18 is field 2 length-delimited, 24 is field 3 varint, 32 is field 4 varint, 42 is field
    /// 5 length-delimited and 48 is field 6 varint. Zero numbers and null references are omitted.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (battleTicket != null) {
        output.WriteRawTag(18);
        output.WriteString(battleTicket);
      }
      if (reqType != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) reqType);
      }
      if (actionSeqId != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(actionSeqId);
      }
      if (reqPayload != null) {
        output.WriteRawTag(42);
        output.WriteBytes(reqPayload);
      }
      if (timestamp != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(timestamp);
      }
    }

    /// <summary>
    /// For example, a timestamp of 1 adds 1 + 1 = 2, while a negative actionSeqId adds 1 + 10 = 11,
    /// since negative int32 values are encoded as ten-byte varints.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (battleTicket != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(battleTicket);
      }
      if (reqType != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) reqType);
      }
      if (actionSeqId != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(actionSeqId);
      }
      if (reqPayload != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(reqPayload);
      }
      if (timestamp != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(timestamp);
      }
      return size;
    }

    /// <summary>
    /// Returns at once if other is null; otherwise it overwrites all five fields from other, zeros
    /// and nulls included.
    /// </summary>
    public void MergeFrom(BattleRpcRequest other) {
      if (other == null) {
        return;
      }
      battleTicket = other.battleTicket;
      reqType = other.reqType;
      actionSeqId = other.actionSeqId;
      reqPayload = other.reqPayload;
      timestamp = other.timestamp;
    }

    /// <summary>
    /// Stops when ReadTag returns 0 and skips unlisted numbers, field 1 among them. A later repeat
    /// of a field replaces the earlier value.
    /// </summary>
    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 2: {
            battleTicket = input.ReadString();
            break;
          }
          case 3: {
            reqType = (BattleRequestType) input.ReadEnum();
            break;
          }
          case 4: {
            actionSeqId = input.ReadInt32();
            break;
          }
          case 5: {
            reqPayload = input.ReadBytesArray();
            break;
          }
          case 6: {
            timestamp = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
