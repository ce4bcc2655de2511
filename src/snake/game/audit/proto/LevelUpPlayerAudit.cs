/*
 * Records a player level-up as a protobuf message holding the level before and after and Currency
 * lists before and after. The levels use field numbers 1 and 2 and the lists use 4 and 5, leaving
 * 3 unused, so ReadFrom skips a field 3 in the input. WriteTo and CalculateSize walk the fields
 * under the same conditions. Equals and GetHashCode agree on the same four fields, and Clone,
 * CloneMessage and MergeFrom build or combine records from them.
 */
using System;
using System.Collections.Generic;
using protobuf;
using Google.Protobuf;

namespace snake.game.audit.proto
{
    public class LevelUpPlayerAudit : IMessage<LevelUpPlayerAudit>, IEquatable<LevelUpPlayerAudit>, IDeepCloneable<LevelUpPlayerAudit>
    {
        public LevelUpPlayerAudit()
        {
        }

        /// <summary>
        /// The copy constructor used by both clone methods. It assigns the levels directly and
        /// takes each list from Cloner.Clone.
        /// </summary>
        public LevelUpPlayerAudit(LevelUpPlayerAudit other) : this()
        {
            levelBefore = other.levelBefore;
            levelAfter = other.levelAfter;
            currenciesBefore = Cloner.Clone(other.currenciesBefore);
            currenciesAfter = Cloner.Clone(other.currenciesAfter);
        }

        public LevelUpPlayerAudit Clone()
        {
            return new LevelUpPlayerAudit(this);
        }

        public object CloneMessage()
        {
            return new LevelUpPlayerAudit(this);
        }

        public override bool Equals(object other)
        {
            // The as cast yields null for other types, which the typed Equals rejects.
            return Equals(other as LevelUpPlayerAudit);
        }

        public bool Equals(LevelUpPlayerAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Levels are compared first, then the lists through Comparator.Equals. The first
            // difference returns false.
            if (levelBefore != other.levelBefore) return false;
            if (levelAfter != other.levelAfter) return false;
            if (!Comparator.Equals(currenciesBefore, other.currenciesBefore)) return false;
            if (!Comparator.Equals(currenciesAfter, other.currenciesAfter)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // An int hashes to itself, so levels 1 and 2 give 1 ^ 1 ^ 2 = 2 before the list terms.
            if (levelBefore != 0) hash ^= levelBefore.GetHashCode();
            if (levelAfter != 0) hash ^= levelAfter.GetHashCode();
            // List hashes are computed from content, so two equal records have equal hash codes.
            hash ^= Comparator.GetHashCode(currenciesBefore);
            hash ^= Comparator.GetHashCode(currenciesAfter);
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            // Levels go out as varints under fields 1 and 2, while the hero messages number their
            // levels 2 and 3. A zero level is omitted and reads back as the default 0.
            if (levelBefore != 0)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt32(levelBefore);
            }

            if (levelAfter != 0)
            {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteInt32(levelAfter);
            }

            FieldCodec.WriteTo(output, currenciesBeforeMeta, currenciesBefore);
            FieldCodec.WriteTo(output, currenciesAfterMeta, currenciesAfter);
        }

        /// <summary>
        /// Mirrors WriteTo. Levels 1 and 2 each cost a tag byte plus a 1-byte varint, 4 bytes
        /// together, and the lists add whatever FieldCodec reports.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (levelBefore != 0) size += 1 + CodedOutputStream.ComputeInt32Size(levelBefore);
            if (levelAfter != 0) size += 1 + CodedOutputStream.ComputeInt32Size(levelAfter);
            size += FieldCodec.CalculateSize(currenciesBeforeMeta, currenciesBefore);
            size += FieldCodec.CalculateSize(currenciesAfterMeta, currenciesAfter);
            return size;
        }

        /// <summary>
        /// Both levels take other's values, including 0, while the lists gain other's items after
        /// their own.
        /// </summary>
        public void MergeFrom(LevelUpPlayerAudit other)
        {
            if (other == null) return;
            levelBefore = other.levelBefore;
            levelAfter = other.levelAfter;
            currenciesBefore.AddRange(other.currenciesBefore);
            currenciesAfter.AddRange(other.currenciesAfter);
        }

        /// <summary>
        /// Reads until ReadTag gives 0 at the end of input. Unknown numbers, field 3 among them,
        /// are skipped, and list items are appended to the current lists.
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
                    case 1:
                        levelBefore = input.ReadInt32();
                        break;
                    case 2:
                        levelAfter = input.ReadInt32();
                        break;
                    case 4:
                        FieldCodec.ReadInto(input, currenciesBeforeMeta, v => { currenciesBefore.Add(v); });
                        break;
                    case 5:
                        FieldCodec.ReadInto(input, currenciesAfterMeta, v => { currenciesAfter.Add(v); });
                        break;
                }
            }
        }

        /// <summary>
        /// Field 1, left off the wire when 0.
        /// </summary>
        public int levelBefore;

        public int levelAfter;

        public List<snake.game.model.Currency> currenciesBefore = new List<snake.game.model.Currency>();

        /// <summary>
        /// Static and shared: binds field 4 and the length-delimited wire type to a codec that
        /// makes a new Currency per decoded item.
        /// </summary>
        public static FieldMeta<snake.game.model.Currency> currenciesBeforeMeta = new FieldMeta<snake.game.model.Currency>(
            false, 4,
            WireFormat.WireType.LengthDelimited,
            new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));

        public List<snake.game.model.Currency> currenciesAfter = new List<snake.game.model.Currency>();

        /// <summary>
        /// Same binding for field 5, which ReadFrom routes into currenciesAfter.
        /// </summary>
        public static FieldMeta<snake.game.model.Currency> currenciesAfterMeta = new FieldMeta<snake.game.model.Currency>(
            false, 5,
            WireFormat.WireType.LengthDelimited,
            new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));
    }
}
