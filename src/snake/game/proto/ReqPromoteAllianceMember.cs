/*
 * Carries the single memberId string of an alliance promotion request at field number 1 and reads
 * and writes it in protobuf wire format. Copying, merging, equality and hashing are all built on
 * that one field.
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
    public class ReqPromoteAllianceMember : IMessage<ReqPromoteAllianceMember>, IMessage, IEquatable<ReqPromoteAllianceMember>, IDeepCloneable<ReqPromoteAllianceMember>
    {
        public string memberId;
        public ReqPromoteAllianceMember()
        {
        }
        /// <summary>
        /// other must not be null. Only the string reference is copied.
        /// </summary>
        public ReqPromoteAllianceMember(ReqPromoteAllianceMember other) : this()
        {
            this.memberId = other.memberId;
        }
        public ReqPromoteAllianceMember Clone()
        {
            return new ReqPromoteAllianceMember(this);
        }
        public object CloneMessage()
        {
            return new ReqPromoteAllianceMember(this);
        }
        public override bool Equals(object other)
        {
            // Any non-matching type becomes null through the as cast and compares unequal.
            return this.Equals(other as ReqPromoteAllianceMember);
        }
        public bool Equals(ReqPromoteAllianceMember other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(this.memberId, other.memberId))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            int hash = 1;
            // Null and empty memberId both leave the hash at 1. Any other value gives 1 XOR the
            // string's hash.
            if (this.memberId != null && this.memberId.Length != 0)
            {
                hash ^= this.memberId.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // Only null suppresses the field. An empty id is still written as tag 1 and a zero
            // length.
            if (this.memberId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.memberId);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.memberId != null)
            {
                // One tag byte plus length prefix and UTF-8 bytes. A 10-character ASCII id costs 1
                // + 1 + 10 = 12.
                size += 1 + CodedOutputStream.ComputeStringSize(this.memberId);
            }
            return size;
        }
        public void MergeFrom(ReqPromoteAllianceMember other)
        {
            if (other == null)
            {
                return;
            }
            // Overwrites even with null, so merging from a message with no id clears this one.
            this.memberId = other.memberId;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag returns 0, skipping every field number except 1. A repeated
            // field 1 keeps the last value.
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
                            this.memberId = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
