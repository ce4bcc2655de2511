/*
 * Stores one spell's level and template id as a two-field protocol-buffer message on field numbers
 * 4 and 8, with copying, equality, hashing, sizing, writing, merging and reading all following
 * those same two fields.
 */
using Google.Protobuf;
using protobuf;

namespace snake.game.model
{
    public class PlayerHeroSpellTO : IMessage<PlayerHeroSpellTO>
    {
        public int spellLevel;
        public string spellTemplateId;

        public PlayerHeroSpellTO()
        {
        }

        /// <summary>
        /// Both fields are an int and a string reference, so assigning them is the whole copy.
        /// </summary>
        public PlayerHeroSpellTO(PlayerHeroSpellTO other) : this()
        {
            spellLevel = other.spellLevel;
            spellTemplateId = other.spellTemplateId;
        }

        public PlayerHeroSpellTO Clone()
        {
            return new PlayerHeroSpellTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerHeroSpellTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as PlayerHeroSpellTO);
        }

        public bool Equals(PlayerHeroSpellTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (spellLevel != other.spellLevel)
            {
                return false;
            }

            if (!Comparator.Equals(spellTemplateId, other.spellTemplateId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A level of zero and a null or empty id both leave the hash at 1, so an all-default spell
        /// hashes to 1.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (spellLevel != 0)
            {
                hash ^= spellLevel.GetHashCode();
            }

            if (spellTemplateId != null && spellTemplateId.Length != 0)
            {
                hash ^= spellTemplateId.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// The field numbers are 4 and 8, not 1 and 2. A level of 0 writes nothing, while an empty
        /// id still writes tag 8 and a zero length.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (spellLevel != 0)
            {
                output.WriteTag(4, WireFormat.WireType.Varint);
                output.WriteInt32(spellLevel);
            }

            if (spellTemplateId != null)
            {
                output.WriteTag(8, WireFormat.WireType.LengthDelimited);
                output.WriteString(spellTemplateId);
            }
        }

        /// <summary>
        /// For a level of 3 and a 6-character ASCII id, the size is 1 tag byte and 1 value byte for
        /// the level, plus 1 tag byte, 1 length byte and 6 bytes for the id, 10 bytes in all.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (spellLevel != 0)
            {
                size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeInt32Size(spellLevel);
            }

            if (spellTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(8) + CodedOutputStream.ComputeStringSize(spellTemplateId);
            }

            return size;
        }

        /// <summary>
        /// Both fields are overwritten by other's values, even when they are zero or null.
        /// </summary>
        public void MergeFrom(PlayerHeroSpellTO other)
        {
            if (other == null)
            {
                return;
            }

            spellLevel = other.spellLevel;
            spellTemplateId = other.spellTemplateId;
        }

        /// <summary>
        /// Field numbers other than 4 and 8 are skipped, and reading stops when ReadTag returns 0.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 4:
                        spellLevel = input.ReadInt32();
                        break;
                    case 8:
                        spellTemplateId = input.ReadString();
                        break;
                }
            }
        }
    }
}
