/*
 * Holds a player id and three linked external account ids (Facebook, Google Play, Game Center) as
 * strings, and serializes them as protobuf fields 1 to 4. A null string means the field is absent
 * and is not written. Any non-null string, empty included, is written and reads back as that same
 * string. Every method walks the four fields in the same order, so a new field has to be added to
 * each of them together.
 */
namespace snake.game.model
{
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using protobuf;
    using System;
    using System.Runtime.CompilerServices;

    public class PlayerLinkedAccountsTO : IMessage<PlayerLinkedAccountsTO>, IMessage, IEquatable<PlayerLinkedAccountsTO>, IDeepCloneable<PlayerLinkedAccountsTO>
    {
        public string playerId;
        public string linkedFacebookId;
        public string linkedGooglePlayId;
        public string linkedGameCenterId;

        public PlayerLinkedAccountsTO()
        {
        }

        /// <summary>
        /// Plain reference copies are enough because strings are immutable.
        /// </summary>
        public PlayerLinkedAccountsTO(PlayerLinkedAccountsTO other) : this()
        {
            this.playerId = other.playerId;
            this.linkedFacebookId = other.linkedFacebookId;
            this.linkedGooglePlayId = other.linkedGooglePlayId;
            this.linkedGameCenterId = other.linkedGameCenterId;
        }

        public PlayerLinkedAccountsTO Clone()
        {
            return new PlayerLinkedAccountsTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerLinkedAccountsTO(this);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as PlayerLinkedAccountsTO);
        }

        /// <summary>
        /// Returns false for null and true for the same instance; otherwise it compares the four
        /// ids through Comparator.Equals in field order.
        /// </summary>
        public bool Equals(PlayerLinkedAccountsTO other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<string>(this.playerId, other.playerId))
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.linkedFacebookId, other.linkedFacebookId))
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.linkedGooglePlayId, other.linkedGooglePlayId))
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.linkedGameCenterId, other.linkedGameCenterId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Null and empty ids both add nothing, so they hash alike; Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if ((this.playerId != null) && (this.playerId.Length != 0))
            {
                hash ^= this.playerId.GetHashCode();
            }
            if ((this.linkedFacebookId != null) && (this.linkedFacebookId.Length != 0))
            {
                hash ^= this.linkedFacebookId.GetHashCode();
            }
            if ((this.linkedGooglePlayId != null) && (this.linkedGooglePlayId.Length != 0))
            {
                hash ^= this.linkedGooglePlayId.GetHashCode();
            }
            if ((this.linkedGameCenterId != null) && (this.linkedGameCenterId.Length != 0))
            {
                hash ^= this.linkedGameCenterId.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Example: with only playerId "p" set, this writes tag 1, length 1 and the single byte of
        /// "p", three bytes in all, which is what CalculateSize reports.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (this.playerId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.playerId);
            }
            if (this.linkedFacebookId != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.linkedFacebookId);
            }
            if (this.linkedGooglePlayId != null)
            {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.linkedGooglePlayId);
            }
            if (this.linkedGameCenterId != null)
            {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.linkedGameCenterId);
            }
        }

        /// <summary>
        /// Each non-null id costs one tag byte plus its length-prefixed UTF-8 bytes, so even an
        /// empty id costs 2 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (this.playerId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.playerId);
            }
            if (this.linkedFacebookId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.linkedFacebookId);
            }
            if (this.linkedGooglePlayId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.linkedGooglePlayId);
            }
            if (this.linkedGameCenterId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.linkedGameCenterId);
            }
            return size;
        }

        /// <summary>
        /// Overwrites all four ids, so a null in other clears the link here instead of keeping the
        /// current value.
        /// </summary>
        public void MergeFrom(PlayerLinkedAccountsTO other)
        {
            if (other != null)
            {
                this.playerId = other.playerId;
                this.linkedFacebookId = other.linkedFacebookId;
                this.linkedGooglePlayId = other.linkedGooglePlayId;
                this.linkedGameCenterId = other.linkedGameCenterId;
            }
        }

        /// <summary>
        /// Reads until ReadTag returns 0. A repeated field number keeps its last value, and ids
        /// absent from the input keep their current values.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                int fieldNumber = WireFormat.GetTagFieldNumber(tag);
                switch (fieldNumber)
                {
                    case 1:
                        this.playerId = input.ReadString();
                        break;

                    case 2:
                        this.linkedFacebookId = input.ReadString();
                        break;

                    case 3:
                        this.linkedGooglePlayId = input.ReadString();
                        break;

                    case 4:
                        this.linkedGameCenterId = input.ReadString();
                        break;

                    default:
                        // Field numbers other than 1 to 4 are skipped and dropped.
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}
