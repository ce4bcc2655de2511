/*
 * Holds one RPC reply and converts it to and from the protobuf wire format by hand, using field
 * numbers 1–5, 8 and 9. WriteTo and CalculateSize skip the same zero, false and null fields, so
 * the computed size matches the bytes written, and ReadFrom fills fields by number. The copy
 * constructor deep-clones error but shares both byte arrays with the source. MergeFrom also shares
 * the arrays and merges error into any existing one.
 */
using Google.Protobuf;
using System;
namespace sharedlibs.rpc
{
    public class RpcResponse : IMessage<RpcResponse>, IEquatable<RpcResponse>, IDeepCloneable<RpcResponse>
    {
        public int id;
        public bool serverPush;
        public long serverTime;
        public RpcError error;
        public byte[] rpcHeader;
        public int requestType;
        public byte[] responseBody;
        public RpcResponse()
        {
        }
        public RpcResponse(RpcResponse other)
            : this()
        {
            this.id = other.id;
            this.serverPush = other.serverPush;
            this.serverTime = other.serverTime;
            if (other.error != null)
            {
                this.error = protobuf.Cloner.Clone(other.error);
            }
            else
            {
                this.error = null;
            }
            this.rpcHeader = other.rpcHeader;
            this.requestType = other.requestType;
            this.responseBody = other.responseBody;
        }
        public RpcResponse Clone()
        {
            return new RpcResponse(this);
        }
        public object CloneMessage()
        {
            return new RpcResponse(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as RpcResponse);
        }
        public bool Equals(RpcResponse other)
        {
            // Null never equals and the same instance always does; after that, fields are compared
            // in declaration order, with error and the arrays compared through Comparator.
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (this.id != other.id)
            {
                return false;
            }
            if (this.serverPush != other.serverPush)
            {
                return false;
            }
            if (this.serverTime != other.serverTime)
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<RpcError>(this.error, other.error))
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<byte>(this.rpcHeader, other.rpcHeader))
            {
                return false;
            }
            if (this.requestType != other.requestType)
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<byte>(this.responseBody, other.responseBody))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in only fields that differ from their defaults, so a fresh
            // instance hashes to 1.
            int hash = 1;
            if (this.id != 0)
            {
                hash ^= this.id.GetHashCode();
            }
            if (this.serverPush)
            {
                hash ^= this.serverPush.GetHashCode();
            }
            if (this.serverTime != 0L)
            {
                hash ^= this.serverTime.GetHashCode();
            }
            if (this.error != null)
            {
                hash ^= this.error.GetHashCode();
            }
            if (this.rpcHeader != null)
            {
                hash ^= this.rpcHeader.GetHashCode();
            }
            if (this.requestType != 0)
            {
                hash ^= this.requestType.GetHashCode();
            }
            if (this.responseBody != null)
            {
                hash ^= this.responseBody.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            if (this.id != 0)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(this.id);
            }
            if (this.serverPush)
            {
                output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteBool(this.serverPush);
            }
            if (this.serverTime != 0L)
            {
                output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt64(this.serverTime);
            }
            if (this.error != null)
            {
                output.WriteTag(4, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(this.error);
            }
            if (this.rpcHeader != null)
            {
                output.WriteTag(5, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteBytes(this.rpcHeader);
            }
            if (this.requestType != 0)
            {
                output.WriteTag(8, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(this.requestType);
            }
            if (this.responseBody != null)
            {
                output.WriteTag(9, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteBytes(this.responseBody);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.id != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(this.id);
            }
            if (this.serverPush)
            {
                size += 1 + CodedOutputStream.ComputeBoolSize(this.serverPush);
            }
            if (this.serverTime != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(this.serverTime);
            }
            if (this.error != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(this.error);
            }
            if (this.rpcHeader != null)
            {
                size += 1 + CodedOutputStream.ComputeBytesSize(this.rpcHeader);
            }
            if (this.requestType != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(this.requestType);
            }
            if (this.responseBody != null)
            {
                size += 1 + CodedOutputStream.ComputeBytesSize(this.responseBody);
            }
            return size;
        }
        public void MergeFrom(RpcResponse other)
        {
            if (other == null)
            {
                return;
            }
            this.id = other.id;
            this.serverPush = other.serverPush;
            this.serverTime = other.serverTime;
            if (other.error != null)
            {
                if (this.error == null)
                {
                    this.error = new RpcError();
                }
                this.error.MergeFrom(other.error);
            }
            this.rpcHeader = other.rpcHeader;
            this.requestType = other.requestType;
            this.responseBody = other.responseBody;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. A field seen twice keeps
            // the last value, and numbers with no case here, such as 6 and 7, are skipped by
            // SkipLastField.
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        this.id = input.ReadInt32();
                        break;
                    case 2:
                        this.serverPush = input.ReadBool();
                        break;
                    case 3:
                        this.serverTime = input.ReadInt64();
                        break;
                    case 4:
                        // A repeated field 4 merges into the existing error rather than replacing
                        // it.
                        if (this.error == null)
                        {
                            this.error = new RpcError();
                        }
                        input.ReadMessage(this.error);
                        break;
                    case 5:
                        this.rpcHeader = input.ReadBytesArray();
                        break;
                    case 8:
                        this.requestType = input.ReadInt32();
                        break;
                    case 9:
                        this.responseBody = input.ReadBytesArray();
                        break;
                }
            }
        }
    }
}
