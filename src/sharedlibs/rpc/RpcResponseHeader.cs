/*
 * Holds one name/value string pair as a protobuf message on fields 1 and 2, with hand-written
 * copy, equality, hashing, size and read/write code. WriteTo and CalculateSize both test only for
 * null, so the computed size matches what is written.
 */
using Google.Protobuf;
using System;
namespace sharedlibs.rpc
{
    public class RpcResponseHeader : IMessage<RpcResponseHeader>, IEquatable<RpcResponseHeader>, IDeepCloneable<RpcResponseHeader>
    {
        public string name;
        public string value;
        public RpcResponseHeader()
        {
        }
        public RpcResponseHeader(RpcResponseHeader other)
            : this()
        {
            this.name = other.name;
            this.value = other.value;
        }
        public RpcResponseHeader Clone()
        {
            return new RpcResponseHeader(this);
        }
        public object CloneMessage()
        {
            return new RpcResponseHeader(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as RpcResponseHeader);
        }
        public bool Equals(RpcResponseHeader other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!protobuf.Comparator.Equals<string>(this.name, other.name))
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<string>(this.value, other.value))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            int hash = 1;
            // An empty string leaves the hash unchanged, the same as null.
            if (this.name != null && this.name.Length != 0)
            {
                hash ^= this.name.GetHashCode();
            }
            if (this.value != null && this.value.Length != 0)
            {
                hash ^= this.value.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // Null skips a field, but an empty string is still written: name "" costs a 1-byte tag
            // plus a 1-byte length, and name "ab" costs 1 + 1 + 2 = 4 bytes.
            if (this.name != null)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(this.name);
            }
            if (this.value != null)
            {
                output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(this.value);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.name != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.name);
            }
            if (this.value != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.value);
            }
            return size;
        }
        public void MergeFrom(RpcResponseHeader other)
        {
            if (other == null)
            {
                return;
            }
            this.name = other.name;
            this.value = other.value;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Unknown field numbers are skipped, and a field that repeats keeps the last value
            // read.
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        this.name = input.ReadString();
                        break;
                    case 2:
                        this.value = input.ReadString();
                        break;
                }
            }
        }
    }
}
