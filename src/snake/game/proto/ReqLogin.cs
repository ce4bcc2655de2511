/*
 * Carries seven optional login identifier strings and converts them to and from the protobuf wire
 * format, using field numbers 2 through 8 in declaration order. WriteTo emits only non-null
 * fields, and CalculateSize counts the same fields under the same tests. ReadFrom assigns each
 * known field number back to its string and skips the rest, including field 1, which no case
 * handles. Every member copies or compares the seven fields one by one, so a new field must be
 * added to the copy constructor, Equals, GetHashCode, WriteTo, CalculateSize, MergeFrom and
 * ReadFrom alike.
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
    public class ReqLogin : IMessage<ReqLogin>, IMessage, IEquatable<ReqLogin>, IDeepCloneable<ReqLogin>
    {
        public string guestUUID;
        public string facebookId;
        public string facebookToken;
        public string lastTicket;
        public string username;
        public string googlePlayId;
        public string gameCenterId;
        public ReqLogin()
        {
        }
        /// <summary>
        /// Copies every field from other, which must not be null. Sharing the string references is
        /// enough because strings cannot change.
        /// </summary>
        public ReqLogin(ReqLogin other) : this()
        {
            this.guestUUID = other.guestUUID;
            this.facebookId = other.facebookId;
            this.facebookToken = other.facebookToken;
            this.lastTicket = other.lastTicket;
            this.username = other.username;
            this.googlePlayId = other.googlePlayId;
            this.gameCenterId = other.gameCenterId;
        }
        public ReqLogin Clone()
        {
            return new ReqLogin(this);
        }
        public object CloneMessage()
        {
            // Makes the same copy as Clone but returns it as object.
            return new ReqLogin(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as ReqLogin);
        }
        public bool Equals(ReqLogin other)
        {
            // Null gives false and the same instance gives true before any field is compared.
            // After that, the first field that differs ends the check with false.
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(this.guestUUID, other.guestUUID))
            {
                return false;
            }
            if (!Comparator.Equals(this.facebookId, other.facebookId))
            {
                return false;
            }
            if (!Comparator.Equals(this.facebookToken, other.facebookToken))
            {
                return false;
            }
            if (!Comparator.Equals(this.lastTicket, other.lastTicket))
            {
                return false;
            }
            if (!Comparator.Equals(this.username, other.username))
            {
                return false;
            }
            if (!Comparator.Equals(this.googlePlayId, other.googlePlayId))
            {
                return false;
            }
            if (!Comparator.Equals(this.gameCenterId, other.gameCenterId))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            // Seeds with 1 and XORs in the hash of each non-empty field, so null and empty count
            // alike. XOR ignores order, so swapping the same two strings between two fields gives
            // an identical hash.
            int hash = 1;
            if (this.guestUUID != null && this.guestUUID.Length != 0)
            {
                hash ^= this.guestUUID.GetHashCode();
            }
            if (this.facebookId != null && this.facebookId.Length != 0)
            {
                hash ^= this.facebookId.GetHashCode();
            }
            if (this.facebookToken != null && this.facebookToken.Length != 0)
            {
                hash ^= this.facebookToken.GetHashCode();
            }
            if (this.lastTicket != null && this.lastTicket.Length != 0)
            {
                hash ^= this.lastTicket.GetHashCode();
            }
            if (this.username != null && this.username.Length != 0)
            {
                hash ^= this.username.GetHashCode();
            }
            if (this.googlePlayId != null && this.googlePlayId.Length != 0)
            {
                hash ^= this.googlePlayId.GetHashCode();
            }
            if (this.gameCenterId != null && this.gameCenterId.Length != 0)
            {
                hash ^= this.gameCenterId.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // Fields are written in ascending field number, 2 to 8, and only when non-null. An
            // empty string is still sent as its tag and a zero length byte.
            if (this.guestUUID != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.guestUUID);
            }
            if (this.facebookId != null)
            {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.facebookId);
            }
            if (this.facebookToken != null)
            {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.facebookToken);
            }
            if (this.lastTicket != null)
            {
                output.WriteTag(5, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.lastTicket);
            }
            if (this.username != null)
            {
                output.WriteTag(6, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.username);
            }
            if (this.googlePlayId != null)
            {
                output.WriteTag(7, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.googlePlayId);
            }
            if (this.gameCenterId != null)
            {
                output.WriteTag(8, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.gameCenterId);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            // Each non-null field costs one tag byte plus ComputeStringSize's length prefix and
            // UTF-8 bytes. With only username = "bob" set, the total is 1 + 1 + 3 = 5. These tests
            // must stay in step with WriteTo, or the computed size will not match the written
            // bytes.
            if (this.guestUUID != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.guestUUID);
            }
            if (this.facebookId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.facebookId);
            }
            if (this.facebookToken != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.facebookToken);
            }
            if (this.lastTicket != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.lastTicket);
            }
            if (this.username != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.username);
            }
            if (this.googlePlayId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.googlePlayId);
            }
            if (this.gameCenterId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.gameCenterId);
            }
            return size;
        }
        public void MergeFrom(ReqLogin other)
        {
            if (other == null)
            {
                return;
            }
            // Every field is replaced as it stands, so a null value in other clears a field set
            // here rather than keeping it.
            this.guestUUID = other.guestUUID;
            this.facebookId = other.facebookId;
            this.facebookToken = other.facebookToken;
            this.lastTicket = other.lastTicket;
            this.username = other.username;
            this.googlePlayId = other.googlePlayId;
            this.gameCenterId = other.gameCenterId;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of the input. The switch keys on the
            // field number only, not the wire type, and a field number seen twice keeps the last
            // value.
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    // Unknown field numbers, field 1 among them, are skipped so that extra fields
                    // do not stop the read.
                    default:
                        {
                            input.SkipLastField();
                            break;
                        }
                    case 2:
                        {
                            this.guestUUID = input.ReadString();
                            break;
                        }
                    case 3:
                        {
                            this.facebookId = input.ReadString();
                            break;
                        }
                    case 4:
                        {
                            this.facebookToken = input.ReadString();
                            break;
                        }
                    case 5:
                        {
                            this.lastTicket = input.ReadString();
                            break;
                        }
                    case 6:
                        {
                            this.username = input.ReadString();
                            break;
                        }
                    case 7:
                        {
                            this.googlePlayId = input.ReadString();
                            break;
                        }
                    case 8:
                        {
                            this.gameCenterId = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
