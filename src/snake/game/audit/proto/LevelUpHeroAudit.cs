/*
 * Records a hero level-up as a protobuf message: the hero template id, the level before and after,
 * and two lists of Currency values taken before and after. WriteTo and CalculateSize walk the same
 * fields in the same order and under the same conditions, so the size reported matches the bytes
 * written. ReadFrom reverses WriteTo by dispatching on field number. Equals, GetHashCode, Clone
 * and MergeFrom all cover the same five fields. The two static FieldMeta entries are shared by
 * every instance and drive how the lists are encoded and decoded.
 */
using System;
using System.Collections.Generic;
using protobuf;
using Google.Protobuf;

namespace snake.game.audit.proto
{
    public class LevelUpHeroAudit : IMessage<LevelUpHeroAudit>, IEquatable<LevelUpHeroAudit>, IDeepCloneable<LevelUpHeroAudit>
    {
        public LevelUpHeroAudit()
        {
        }

        /// <summary>
        /// Copy constructor behind Clone and CloneMessage. The id and levels are assigned directly,
        /// which is enough because .NET strings are immutable. Each currency list is replaced by
        /// whatever Cloner.Clone returns for the other record's list.
        /// </summary>
        public LevelUpHeroAudit(LevelUpHeroAudit other) : this()
        {
            heroTemplateId = other.heroTemplateId;
            levelBefore = other.levelBefore;
            levelAfter = other.levelAfter;
            currenciesBefore = Cloner.Clone(other.currenciesBefore);
            currenciesAfter = Cloner.Clone(other.currenciesAfter);
        }

        public LevelUpHeroAudit Clone()
        {
            return new LevelUpHeroAudit(this);
        }

        public object CloneMessage()
        {
            return new LevelUpHeroAudit(this);
        }

        public override bool Equals(object other)
        {
            // The as cast turns an object of any other type into null, and the typed overload
            // answers null with false.
            return Equals(other as LevelUpHeroAudit);
        }

        public bool Equals(LevelUpHeroAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Checks run in declaration order and the first mismatch returns false. The id and
            // both lists are compared through Comparator.Equals.
            if (!Comparator.Equals(heroTemplateId, other.heroTemplateId)) return false;
            if (levelBefore != other.levelBefore) return false;
            if (levelAfter != other.levelAfter) return false;
            if (!Comparator.Equals(currenciesBefore, other.currenciesBefore)) return false;
            if (!Comparator.Equals(currenciesAfter, other.currenciesAfter)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;


            // A null id and an empty id both leave the hash unchanged.
            if (heroTemplateId != null && heroTemplateId.Length != 0)
            {
                hash ^= heroTemplateId.GetHashCode();
            }

            // The hash of an int is the int itself. So with no id, levels 3 and 4 give 1 ^ 3 ^ 4 =
            // 6 before the list terms are mixed in.
            if (levelBefore != 0) hash ^= levelBefore.GetHashCode();
            if (levelAfter != 0) hash ^= levelAfter.GetHashCode();
            // The lists are hashed by their contents, so two records that are equal hash the same.
            hash ^= Comparator.GetHashCode(currenciesBefore);
            hash ^= Comparator.GetHashCode(currenciesAfter);

            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            // Only a null id is skipped. An empty id is still written as tag 1 with a zero length,
            // so it reads back as empty, not null.
            if (heroTemplateId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(heroTemplateId);
            }

            // A zero level is left off the wire. A reader that never sees field 2 or 3 keeps the
            // int default of 0, so zero still survives a round trip.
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

            // The lists go out last, as fields 4 and 5, through their static FieldMeta.
            FieldCodec.WriteTo(output, currenciesBeforeMeta, currenciesBefore);
            FieldCodec.WriteTo(output, currenciesAfterMeta, currenciesAfter);
        }

        /// <summary>
        /// Must mirror WriteTo field for field. Each "1 +" is the single tag byte that field
        /// numbers 1 to 15 need. Example: levelBefore 5 adds 1 + 1 = 2 bytes, while levelBefore -1
        /// adds 11 because a negative int32 takes a 10-byte varint. An id of "abc" adds 1 + 1 + 3 =
        /// 5.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (heroTemplateId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(heroTemplateId);
            }

            if (levelBefore != 0) size += 1 + CodedOutputStream.ComputeInt32Size(levelBefore);
            if (levelAfter != 0) size += 1 + CodedOutputStream.ComputeInt32Size(levelAfter);
            size += FieldCodec.CalculateSize(currenciesBeforeMeta, currenciesBefore);
            size += FieldCodec.CalculateSize(currenciesAfterMeta, currenciesAfter);
            return size;
        }

        /// <summary>
        /// The id and levels are replaced outright, so a null id or zero level in other overwrites
        /// this record's value. The lists are only appended to, never cleared.
        /// </summary>
        public void MergeFrom(LevelUpHeroAudit other)
        {
            if (other == null) return;
            heroTemplateId = other.heroTemplateId;
            levelBefore = other.levelBefore;
            levelAfter = other.levelAfter;
            currenciesBefore.AddRange(other.currenciesBefore);
            currenciesAfter.AddRange(other.currenciesAfter);
        }

        /// <summary>
        /// Reads tag after tag until ReadTag returns 0 at the end of input. Unknown field numbers
        /// are skipped, and a scalar field that appears twice keeps its last value. List fields add
        /// to whatever the lists already hold.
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
                        heroTemplateId = input.ReadString();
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
                }
            }
        }

        /// <summary>
        /// Field 1. Null means absent, so it is neither written nor hashed. An empty string is
        /// written but not hashed.
        /// </summary>
        public string heroTemplateId;

        public int levelBefore;

        public int levelAfter;

        /// <summary>
        /// Starts as an empty list, so ReadFrom and MergeFrom can add to it on a fresh instance.
        /// </summary>
        public List<snake.game.model.Currency> currenciesBefore = new List<snake.game.model.Currency>();

        /// <summary>
        /// Shared by every instance. It binds field number 4 and the length-delimited wire type to
        /// a codec whose factory builds a new Currency for each decoded item.
        /// </summary>
        public static FieldMeta<snake.game.model.Currency> currenciesBeforeMeta = new FieldMeta<snake.game.model.Currency>(
            false, 4,
            WireFormat.WireType.LengthDelimited,
            new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));

        public List<snake.game.model.Currency> currenciesAfter = new List<snake.game.model.Currency>();

        /// <summary>
        /// Same as currenciesBeforeMeta, but for field number 5, which ReadFrom routes into
        /// currenciesAfter.
        /// </summary>
        public static FieldMeta<snake.game.model.Currency> currenciesAfterMeta = new FieldMeta<snake.game.model.Currency>(
            false, 5,
            WireFormat.WireType.LengthDelimited,
            new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));
    }
}
