/*
 * Holds a replay-list request with two optional strings, lastTimeSeqId at field 1 and playerId at
 * field 2, and converts it to and from the protobuf wire format. WriteTo and CalculateSize use the
 * same null test for each field, so the reported size matches the bytes written. ReadFrom reverses
 * WriteTo and skips any field number it does not know. The copy constructor, Clone and MergeFrom
 * copy the two string references, which is enough because strings cannot change.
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
    public class ReqListReplays : IMessage<ReqListReplays>, IMessage, IEquatable<ReqListReplays>, IDeepCloneable<ReqListReplays>
    {
        public string lastTimeSeqId;
        public string playerId;
        public ReqListReplays()
        {
        }
        public ReqListReplays(ReqListReplays other) : this()
        {
            this.lastTimeSeqId = other.lastTimeSeqId;
            this.playerId = other.playerId;
        }
        public ReqListReplays Clone()
        {
            return new ReqListReplays(this);
        }
        public object CloneMessage()
        {
            return new ReqListReplays(this);
        }
        public override bool Equals(object other)
        {
            // The as cast turns an object of any other type into null, and the typed Equals then
            // returns false for it.
            return this.Equals(other as ReqListReplays);
        }
        public bool Equals(ReqListReplays other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(this.lastTimeSeqId, other.lastTimeSeqId))
            {
                return false;
            }
            if (!Comparator.Equals(this.playerId, other.playerId))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in each non-empty field, so null and empty strings leave the
            // hash alone. If both fields hold the same string, the two XORs cancel and the result
            // is 1 again.
            int hash = 1;
            if (this.lastTimeSeqId != null && this.lastTimeSeqId.Length != 0)
            {
                hash ^= this.lastTimeSeqId.GetHashCode();
            }
            if (this.playerId != null && this.playerId.Length != 0)
            {
                hash ^= this.playerId.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // A field is written whenever it is not null, so an empty string still goes out as its
            // tag plus a zero length, although GetHashCode ignores it.
            if (this.lastTimeSeqId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.lastTimeSeqId);
            }
            if (this.playerId != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.playerId);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.lastTimeSeqId != null)
            {
                // One tag byte is enough because field numbers up to 15 with wire type 2 encode in
                // a single byte. ComputeStringSize adds the length prefix and the UTF-8 bytes, so
                // "abc" costs 1 + 1 + 3 = 5.
                size += 1 + CodedOutputStream.ComputeStringSize(this.lastTimeSeqId);
            }
            if (this.playerId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.playerId);
            }
            return size;
        }
        public void MergeFrom(ReqListReplays other)
        {
            if (other == null)
            {
                return;
            }
            // Both fields are copied as they stand, so a null in other overwrites a value already
            // set here.
            this.lastTimeSeqId = other.lastTimeSeqId;
            this.playerId = other.playerId;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // The loop ends when ReadTag returns 0 at the end of the input. If a field number
            // appears twice, the later value wins.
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
                            this.lastTimeSeqId = input.ReadString();
                            break;
                        }
                    case 2:
                        {
                            this.playerId = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
