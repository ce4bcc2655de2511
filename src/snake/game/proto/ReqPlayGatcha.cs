/*
 * Holds a gatcha play request made of three optional strings at field numbers 1, 2 and 3, and
 * reads and writes them in protobuf wire format. The copy constructor, Clone, CloneMessage and
 * MergeFrom copy the references field by field. WriteTo and CalculateSize share one null test per
 * field, so the computed size equals what is written. ReadFrom fills the fields back in by number
 * and skips any it does not know.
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
    public class ReqPlayGatcha : IMessage<ReqPlayGatcha>, IMessage, IEquatable<ReqPlayGatcha>, IDeepCloneable<ReqPlayGatcha>
    {
        public string gatchaId;
        public string bundleIapId;
        public string rewardGachaNotificationId;
        public ReqPlayGatcha()
        {
        }
        /// <summary>
        /// other must not be null. The three string references are shared, which is enough because
        /// strings cannot change.
        /// </summary>
        public ReqPlayGatcha(ReqPlayGatcha other) : this()
        {
            this.gatchaId = other.gatchaId;
            this.bundleIapId = other.bundleIapId;
            this.rewardGachaNotificationId = other.rewardGachaNotificationId;
        }
        public ReqPlayGatcha Clone()
        {
            return new ReqPlayGatcha(this);
        }
        public object CloneMessage()
        {
            return new ReqPlayGatcha(this);
        }
        public override bool Equals(object other)
        {
            // The as cast yields null for other types, so comparing against a different message
            // type returns false.
            return this.Equals(other as ReqPlayGatcha);
        }
        public bool Equals(ReqPlayGatcha other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            // Fields are compared in declaration order, and the first mismatch returns false
            // without checking the rest.
            if (!Comparator.Equals(this.gatchaId, other.gatchaId))
            {
                return false;
            }
            if (!Comparator.Equals(this.bundleIapId, other.bundleIapId))
            {
                return false;
            }
            if (!Comparator.Equals(this.rewardGachaNotificationId, other.rewardGachaNotificationId))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            int hash = 1;
            // Starts at 1 and XORs in only non-empty strings. A message whose fields are all null
            // or empty therefore hashes to 1.
            if (this.gatchaId != null && this.gatchaId.Length != 0)
            {
                hash ^= this.gatchaId.GetHashCode();
            }
            if (this.bundleIapId != null && this.bundleIapId.Length != 0)
            {
                hash ^= this.bundleIapId.GetHashCode();
            }
            if (this.rewardGachaNotificationId != null && this.rewardGachaNotificationId.Length != 0)
            {
                hash ^= this.rewardGachaNotificationId.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // Written in field-number order 1, 2, 3, each only when non-null. An empty string
            // still produces its tag and a zero length.
            if (this.gatchaId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.gatchaId);
            }
            if (this.bundleIapId != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.bundleIapId);
            }
            if (this.rewardGachaNotificationId != null)
            {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.rewardGachaNotificationId);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.gatchaId != null)
            {
                // One tag byte per field plus length prefix and UTF-8 bytes. A gatchaId of "g1"
                // alone gives 1 + 1 + 2 = 4.
                size += 1 + CodedOutputStream.ComputeStringSize(this.gatchaId);
            }
            if (this.bundleIapId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.bundleIapId);
            }
            if (this.rewardGachaNotificationId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.rewardGachaNotificationId);
            }
            return size;
        }
        public void MergeFrom(ReqPlayGatcha other)
        {
            if (other == null)
            {
                return;
            }
            // Each field is overwritten even when other's value is null, so MergeFrom behaves like
            // a full copy of other.
            this.gatchaId = other.gatchaId;
            this.bundleIapId = other.bundleIapId;
            this.rewardGachaNotificationId = other.rewardGachaNotificationId;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Stops when ReadTag returns 0. Dispatch uses only the field number, and a field seen
            // twice keeps its later value.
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
                            this.gatchaId = input.ReadString();
                            break;
                        }
                    case 2:
                        {
                            this.bundleIapId = input.ReadString();
                            break;
                        }
                    case 3:
                        {
                            this.rewardGachaNotificationId = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
