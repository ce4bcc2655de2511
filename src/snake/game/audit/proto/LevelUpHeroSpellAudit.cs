/*
 * Records a hero spell level-up as a protobuf message: the level before and after, Currency lists
 * before and after, and the hero and spell template ids. Field numbers run from 2 to 7 and field 1
 * is not used. WriteTo emits the fields in ascending order: levels, then lists, then the two ids.
 * CalculateSize repeats WriteTo's conditions so its result matches the bytes written, and ReadFrom
 * dispatches on the same numbers. Equality, hashing, cloning and merging cover all six fields, and
 * the static FieldMeta entries used for the lists are shared by every instance.
 */
using System;
using System.Collections.Generic;
using protobuf;
using Google.Protobuf;

namespace snake.game.audit.proto
{
    public class LevelUpHeroSpellAudit : IMessage<LevelUpHeroSpellAudit>, IEquatable<LevelUpHeroSpellAudit>, IDeepCloneable<LevelUpHeroSpellAudit>
    {
        public LevelUpHeroSpellAudit()
        {
        }

        /// <summary>
        /// Backs both Clone and CloneMessage. Levels and ids are assigned directly, since strings
        /// are immutable. Each list is replaced by what Cloner.Clone returns for the other record's
        /// list.
        /// </summary>
        public LevelUpHeroSpellAudit(LevelUpHeroSpellAudit other) : this()
        {
            levelBefore = other.levelBefore;
            levelAfter = other.levelAfter;
            currenciesBefore = Cloner.Clone(other.currenciesBefore);
            currenciesAfter = Cloner.Clone(other.currenciesAfter);
            heroTemplateId = other.heroTemplateId;
            spellTemplateId = other.spellTemplateId;
        }

        public LevelUpHeroSpellAudit Clone()
        {
            return new LevelUpHeroSpellAudit(this);
        }

        public object CloneMessage()
        {
            return new LevelUpHeroSpellAudit(this);
        }

        public override bool Equals(object other)
        {
            // A non-matching type becomes null through the as cast, so the typed overload returns
            // false for it.
            return Equals(other as LevelUpHeroSpellAudit);
        }

        public bool Equals(LevelUpHeroSpellAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // The int comparisons run first, then the lists and ids go through Comparator.Equals.
            // Any mismatch returns false at once.
            if (levelBefore != other.levelBefore) return false;
            if (levelAfter != other.levelAfter) return false;
            if (!Comparator.Equals(currenciesBefore, other.currenciesBefore)) return false;
            if (!Comparator.Equals(currenciesAfter, other.currenciesAfter)) return false;
            if (!Comparator.Equals(heroTemplateId, other.heroTemplateId)) return false;
            if (!Comparator.Equals(spellTemplateId, other.spellTemplateId)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Zero levels and null or empty ids add nothing to the hash. The lists add hashes
            // built from their items, so equal records hash alike.
            if (levelBefore != 0) hash ^= levelBefore.GetHashCode();
            if (levelAfter != 0) hash ^= levelAfter.GetHashCode();
            hash ^= Comparator.GetHashCode(currenciesBefore);
            hash ^= Comparator.GetHashCode(currenciesAfter);

            if (heroTemplateId != null && heroTemplateId.Length != 0)
            {
                hash ^= heroTemplateId.GetHashCode();
            }
            if (spellTemplateId != null && spellTemplateId.Length != 0)
            {
                hash ^= spellTemplateId.GetHashCode();
            }

            // Example: levels 2 and 3 give 1 ^ 2 ^ 3 = 0 before the list and id terms are mixed
            // in, because an int hashes to itself.
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            // A zero level is not written, and a reader that never sees the field keeps the
            // default 0.
            if (levelBefore != 0)
            {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteInt32(levelBefore);
            }

            if (levelAfter != 0)
            {
                output.WriteTag(3, WireFormat.WireType.Varint);
                output.WriteInt32(levelAfter);
            }

            FieldCodec.WriteTo(output, currenciesBeforeMeta, currenciesBefore);
            FieldCodec.WriteTo(output, currenciesAfterMeta, currenciesAfter);
            // The ids are written after the lists, as fields 6 and 7. Only null is skipped, so an
            // empty id goes out with a zero length and reads back as empty.
            if (heroTemplateId != null)
            {
                output.WriteTag(6, WireFormat.WireType.LengthDelimited);
                output.WriteString(heroTemplateId);
            }

            if (spellTemplateId != null)
            {
                output.WriteTag(7, WireFormat.WireType.LengthDelimited);
                output.WriteString(spellTemplateId);
            }
        }

        /// <summary>
        /// Has to match WriteTo exactly; each "1 +" is the one tag byte for field numbers below 16.
        /// Example: levelAfter 300 needs a 2-byte varint, so it adds 3. A heroTemplateId of "ab"
        /// adds 1 + 1 + 2 = 4, and a null spellTemplateId adds nothing.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (levelBefore != 0) size += 1 + CodedOutputStream.ComputeInt32Size(levelBefore);
            if (levelAfter != 0) size += 1 + CodedOutputStream.ComputeInt32Size(levelAfter);
            size += FieldCodec.CalculateSize(currenciesBeforeMeta, currenciesBefore);
            size += FieldCodec.CalculateSize(currenciesAfterMeta, currenciesAfter);
            if (heroTemplateId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(heroTemplateId);
            }

            if (spellTemplateId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(spellTemplateId);
            }

            return size;
        }

        /// <summary>
        /// Levels and ids are overwritten even when other holds 0 or null. The two lists are
        /// extended with other's items, so earlier items stay.
        /// </summary>
        public void MergeFrom(LevelUpHeroSpellAudit other)
        {
            if (other == null) return;
            levelBefore = other.levelBefore;
            levelAfter = other.levelAfter;
            currenciesBefore.AddRange(other.currenciesBefore);
            currenciesAfter.AddRange(other.currenciesAfter);
            heroTemplateId = other.heroTemplateId;
            spellTemplateId = other.spellTemplateId;
        }

        /// <summary>
        /// Loops until ReadTag returns 0 at the end of input. A repeated scalar field keeps the
        /// last value read, while list fields keep adding to the existing lists.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    // Field 1 has no case here, so a field 1 in the input is skipped like any
                    // other unknown number.
                    default:
                        input.SkipLastField();
                        break;
                    case 2:
                        levelBefore = input.ReadInt32();
                        break;
                    case 3:
                        levelAfter = input.ReadInt32();
                        break;
                    case 4:
                        FieldCodec.ReadInto(input, currenciesBeforeMeta, v => { currenciesBefore.Add(v); });
                        break;
                    case 5:
                        FieldCodec.ReadInto(input, currenciesAfterMeta, v => { currenciesAfter.Add(v); });
                        break;
                    case 6:
                        heroTemplateId = input.ReadString();
                        break;
                    case 7:
                        spellTemplateId = input.ReadString();
                        break;
                }
            }
        }

        /// <summary>
        /// Field 2. Zero is both its default and the value left off the wire.
        /// </summary>
        public int levelBefore;

        public int levelAfter;

        public List<snake.game.model.Currency> currenciesBefore = new List<snake.game.model.Currency>();

        /// <summary>
        /// Shared by all instances. It pairs field number 4 and the length-delimited wire type with
        /// a codec that creates a new Currency for each decoded item.
        /// </summary>
        public static FieldMeta<snake.game.model.Currency> currenciesBeforeMeta = new FieldMeta<snake.game.model.Currency>(
            false, 4,
            WireFormat.WireType.LengthDelimited,
            new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));

        public List<snake.game.model.Currency> currenciesAfter = new List<snake.game.model.Currency>();

        /// <summary>
        /// Same pairing for field number 5, which ReadFrom routes into currenciesAfter.
        /// </summary>
        public static FieldMeta<snake.game.model.Currency> currenciesAfterMeta = new FieldMeta<snake.game.model.Currency>(
            false, 5,
            WireFormat.WireType.LengthDelimited,
            new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));

        /// <summary>
        /// Field 6 on the wire, although it is declared after the lists. Null means absent, and an
        /// empty value is written but not hashed.
        /// </summary>
        public string heroTemplateId;

        /// <summary>
        /// Field 7, with the same null and empty handling as heroTemplateId.
        /// </summary>
        public string spellTemplateId;
    }
}
