/*
 * Carries a player's id, name, portrait, trophy count, level and nameSeqId, and serializes them by
 * hand as protobuf fields 1 to 6. Every field is a string or an int, so cloning, equality, merging
 * and hashing copy or compare values directly, with no nested messages or collections. WriteTo and
 * CalculateSize share the same skip rules: null strings and zero ints are not written. ReadFrom
 * reverses WriteTo, so a field that was skipped keeps its default on the receiving side.
 */
namespace snake.game.model
{
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using protobuf;
    using System;
    using System.Runtime.CompilerServices;

    public class PlayerInfoTO : IMessage<PlayerInfoTO>, IMessage, IEquatable<PlayerInfoTO>, IDeepCloneable<PlayerInfoTO>
    {
        public string playerId;
        public string name;
        public string portrait;
        public int trophyCount;
        public int level;
        public string nameSeqId;

        public PlayerInfoTO()
        {
        }

        /// <summary>
        /// A field-by-field copy; because every field is a string or an int, the copy shares no
        /// mutable state with other.
        /// </summary>
        public PlayerInfoTO(PlayerInfoTO other) : this()
        {
            this.playerId = other.playerId;
            this.name = other.name;
            this.portrait = other.portrait;
            this.trophyCount = other.trophyCount;
            this.level = other.level;
            this.nameSeqId = other.nameSeqId;
        }

        public PlayerInfoTO Clone()
        {
            return new PlayerInfoTO(this);
        }

        /// <summary>
        /// Same copy as Clone, returned as object.
        /// </summary>
        public object CloneMessage()
        {
            return new PlayerInfoTO(this);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as PlayerInfoTO);
        }

        /// <summary>
        /// Null is never equal; otherwise strings go through Comparator.Equals and ints compare
        /// directly, stopping at the first mismatch.
        /// </summary>
        public bool Equals(PlayerInfoTO other)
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
            if (!Comparator.Equals<string>(this.name, other.name))
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.portrait, other.portrait))
            {
                return false;
            }
            if (this.trophyCount != other.trophyCount)
            {
                return false;
            }
            if (this.level != other.level)
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.nameSeqId, other.nameSeqId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Null and empty strings and zero ints are left out, so a null and an empty name hash
        /// alike. Example: only trophyCount 150 and level 4 set gives 1 ^ 150 ^ 4 = 147.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if ((this.playerId != null) && (this.playerId.Length != 0))
            {
                hash ^= this.playerId.GetHashCode();
            }
            if ((this.name != null) && (this.name.Length != 0))
            {
                hash ^= this.name.GetHashCode();
            }
            if ((this.portrait != null) && (this.portrait.Length != 0))
            {
                hash ^= this.portrait.GetHashCode();
            }
            if (this.trophyCount != 0)
            {
                hash ^= this.trophyCount.GetHashCode();
            }
            if (this.level != 0)
            {
                hash ^= this.level.GetHashCode();
            }
            if ((this.nameSeqId != null) && (this.nameSeqId.Length != 0))
            {
                hash ^= this.nameSeqId.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Writes fields in number order. Strings are written whenever they are non-null, even when
        /// empty, while trophyCount and level are omitted at 0.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (this.playerId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.playerId);
            }
            if (this.name != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.name);
            }
            if (this.portrait != null)
            {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.portrait);
            }
            if (this.trophyCount != 0)
            {
                output.WriteTag(4, WireFormat.WireType.Varint);
                output.WriteInt32(this.trophyCount);
            }
            if (this.level != 0)
            {
                output.WriteTag(5, WireFormat.WireType.Varint);
                output.WriteInt32(this.level);
            }
            if (this.nameSeqId != null)
            {
                output.WriteTag(6, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.nameSeqId);
            }
        }

        /// <summary>
        /// Must test exactly what WriteTo tests. Each field adds a one-byte tag: name "Ann" adds 1
        /// + 1 + 3 = 5, trophyCount 150 adds 1 + 2 = 3, and a negative int costs 1 + 10.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (this.playerId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.playerId);
            }
            if (this.name != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.name);
            }
            if (this.portrait != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.portrait);
            }
            if (this.trophyCount != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(this.trophyCount);
            }
            if (this.level != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(this.level);
            }
            if (this.nameSeqId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.nameSeqId);
            }
            return size;
        }

        /// <summary>
        /// Replaces all six fields with other's values, nulls and zeros included; a null other
        /// leaves this instance unchanged.
        /// </summary>
        public void MergeFrom(PlayerInfoTO other)
        {
            if (other != null)
            {
                this.playerId = other.playerId;
                this.name = other.name;
                this.portrait = other.portrait;
                this.trophyCount = other.trophyCount;
                this.level = other.level;
                this.nameSeqId = other.nameSeqId;
            }
        }

        /// <summary>
        /// Loops until ReadTag returns 0 at the end of input. A field number seen twice keeps its
        /// last value, and fields absent from the input keep whatever this instance already held.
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
                        this.name = input.ReadString();
                        break;

                    case 3:
                        this.portrait = input.ReadString();
                        break;

                    case 4:
                        this.trophyCount = input.ReadInt32();
                        break;

                    case 5:
                        this.level = input.ReadInt32();
                        break;

                    case 6:
                        this.nameSeqId = input.ReadString();
                        break;

                    default:
                        // Field numbers other than 1 to 6 are skipped and not kept.
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}
