/*
 * Holds the memberId string of an alliance member removal request at field 1 and converts it to
 * and from protobuf wire format. Copying, merging, equality, hashing, writing and reading all
 * revolve around that single field.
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
    public class ReqRemoveAllianceMember : IMessage<ReqRemoveAllianceMember>, IMessage, IEquatable<ReqRemoveAllianceMember>, IDeepCloneable<ReqRemoveAllianceMember>
    {
        public string memberId;
        public ReqRemoveAllianceMember()
        {
        }
        /// <summary>
        /// other must not be null. Sharing the string reference is enough because strings cannot
        /// change.
        /// </summary>
        public ReqRemoveAllianceMember(ReqRemoveAllianceMember other) : this()
        {
            this.memberId = other.memberId;
        }
        public ReqRemoveAllianceMember Clone()
        {
            return new ReqRemoveAllianceMember(this);
        }
        public object CloneMessage()
        {
            return new ReqRemoveAllianceMember(this);
        }
        public override bool Equals(object other)
        {
            // Objects of any other type turn into null through the cast, so this returns false for
            // them.
            return this.Equals(other as ReqRemoveAllianceMember);
        }
        public bool Equals(ReqRemoveAllianceMember other)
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
            // Empty and null ids both leave the seed of 1 untouched. A non-empty id XORs its
            // string hash into it.
            if (this.memberId != null && this.memberId.Length != 0)
            {
                hash ^= this.memberId.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // Writes whenever the id is not null, so an empty string still costs two bytes: the
            // tag and a zero length.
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
                // Tag byte plus length prefix plus UTF-8 bytes, so "m42" counts as 1 + 1 + 3 = 5,
                // matching what WriteTo emits.
                size += 1 + CodedOutputStream.ComputeStringSize(this.memberId);
            }
            return size;
        }
        public void MergeFrom(ReqRemoveAllianceMember other)
        {
            if (other == null)
            {
                return;
            }
            // The id is copied as it stands, null included.
            this.memberId = other.memberId;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // The loop stops when ReadTag returns 0. Field numbers other than 1 are skipped, and
            // the last field 1 read wins.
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
