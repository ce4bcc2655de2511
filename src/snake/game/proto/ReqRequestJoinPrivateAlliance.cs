/*
 * Holds the id string of a request to join a private alliance at field 1 and converts it to and
 * from protobuf wire format. Copy, merge, equality and hash all rest on that one string.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Map;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.game.model;
using snake.gameconfig.iap;
using System;

namespace snake.game.proto
{
    public class ReqRequestJoinPrivateAlliance : IMessage<ReqRequestJoinPrivateAlliance>, IMessage, IEquatable<ReqRequestJoinPrivateAlliance>, IDeepCloneable<ReqRequestJoinPrivateAlliance>
    {
        public string id;
        public ReqRequestJoinPrivateAlliance()
        {
        }
        /// <summary>
        /// other must not be null. Only the string reference is copied, which strings allow because
        /// they cannot change.
        /// </summary>
        public ReqRequestJoinPrivateAlliance(ReqRequestJoinPrivateAlliance other) : this()
        {
            this.id = other.id;
        }
        public ReqRequestJoinPrivateAlliance Clone()
        {
            return new ReqRequestJoinPrivateAlliance(this);
        }
        public object CloneMessage()
        {
            return new ReqRequestJoinPrivateAlliance(this);
        }
        public override bool Equals(object other)
        {
            // Casting with as makes any other type null, which the typed overload treats as
            // unequal.
            return this.Equals(other as ReqRequestJoinPrivateAlliance);
        }
        public bool Equals(ReqRequestJoinPrivateAlliance other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(this.id, other.id))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            int hash = 1;
            // Null and empty ids both keep the hash at its seed of 1. Any other id gives 1 XOR its
            // string hash.
            if (this.id != null && this.id.Length != 0)
            {
                hash ^= this.id.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // An empty id is still written, as tag 1 plus a zero length. Only null leaves the
            // field out.
            if (this.id != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.id);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.id != null)
            {
                // One tag byte plus length prefix and UTF-8 bytes. An id of "a1b2" totals 1 + 1 +
                // 4 = 6.
                size += 1 + CodedOutputStream.ComputeStringSize(this.id);
            }
            return size;
        }
        public void MergeFrom(ReqRequestJoinPrivateAlliance other)
        {
            if (other == null)
            {
                return;
            }
            // Replaces the id even when other's is null.
            this.id = other.id;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0. Only field 1 is kept, and if it appears more
            // than once the last value wins.
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        {
                            input.SkipLastField();
                            break;
                        }
                    case 1:
                        {
                            this.id = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
