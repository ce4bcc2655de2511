/*
 * Carries one battle request pushed from another player as protobuf fields 2 to 5: the sender id,
 * the request type, and raw request and response payloads. Encoding, size calculation and equality
 * walk the four fields in the same order. The copy constructor and MergeFrom assign the payload
 * arrays rather than copying them, so a clone shares its byte arrays with its source.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.proto {
  public class BattleRemotePush : IMessage<BattleRemotePush>, IEquatable<BattleRemotePush>, IDeepCloneable<BattleRemotePush> {
    public int fromPlayerId;
    public BattleRequestType reqType;
    public byte[] reqPayload;
    public byte[] respPayload;

    public BattleRemotePush() {
    }

    /// <summary>
    /// Assigning the arrays makes both objects point at the same buffers, so writing into one
    /// payload's bytes changes what the other sees.
    /// </summary>
    public BattleRemotePush(BattleRemotePush other) {
      fromPlayerId = other.fromPlayerId;
      reqType = other.reqType;
      reqPayload = other.reqPayload;
      respPayload = other.respPayload;
    }

    public BattleRemotePush Clone() {
      return new BattleRemotePush(this);
    }

    public object CloneMessage() {
      return new BattleRemotePush(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BattleRemotePush);
    }
    public bool Equals(BattleRemotePush other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (fromPlayerId != other.fromPlayerId) return false;
      if (reqType != other.reqType) return false;
      if (!protobuf.Comparator.Equals(reqPayload, other.reqPayload)) return false;
      if (!protobuf.Comparator.Equals(respPayload, other.respPayload)) return false;
      return true;
    }

    /// <summary>
    /// Each payload array contributes its reference hash here, not a hash built from its bytes.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (fromPlayerId != 0) {
        hash ^= fromPlayerId.GetHashCode();
      }
      if (reqType != 0) {
        hash ^= reqType.GetHashCode();
      }
      if (reqPayload != null) {
        hash ^= reqPayload.GetHashCode();
      }
      if (respPayload != null) {
        hash ^= respPayload.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Field numbering starts at 2. Tag 16 is field 2 varint, 24 is field 3 varint, and 34 and 42
    /// are fields 4 and 5 length-delimited. A non-null empty array is still written as a tag plus a
    /// zero length.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (fromPlayerId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(fromPlayerId);
      }
      if (reqType != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) reqType);
      }
      if (reqPayload != null) {
        output.WriteRawTag(34);
        output.WriteBytes(reqPayload);
      }
      if (respPayload != null) {
        output.WriteRawTag(42);
        output.WriteBytes(respPayload);
      }
    }

    /// <summary>
    /// Each present field adds one tag byte plus its encoded size. For example, a 200-byte payload
    /// adds 1 + 2 + 200 = 203, because its length prefix needs two varint bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (fromPlayerId != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(fromPlayerId);
      }
      if (reqType != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) reqType);
      }
      if (reqPayload != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(reqPayload);
      }
      if (respPayload != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeBytesSize(respPayload);
      }
      return size;
    }

    /// <summary>
    /// Every field is replaced from other, so a null payload in other clears the payload here.
    /// </summary>
    public void MergeFrom(BattleRemotePush other) {
      if (other == null) {
        return;
      }
      fromPlayerId = other.fromPlayerId;
      reqType = other.reqType;
      reqPayload = other.reqPayload;
      respPayload = other.respPayload;
    }

    /// <summary>
    /// Reads until ReadTag returns 0 and skips field 1 or any other unlisted number. Each payload
    /// is read into its own new array.
    /// </summary>
    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 2: {
            fromPlayerId = input.ReadInt32();
            break;
          }
          case 3: {
            reqType = (BattleRequestType) input.ReadEnum();
            break;
          }
          case 4: {
            reqPayload = input.ReadBytesArray();
            break;
          }
          case 5: {
            respPayload = input.ReadBytesArray();
            break;
          }
        }
      }
    }
  }
}
