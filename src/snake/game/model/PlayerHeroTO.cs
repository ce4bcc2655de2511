/*
 * Holds one hero's state for a player and moves it to and from the protobuf wire format by hand.
 * That state is the template id, level, chosen skin and spell, unlocked skins, and a map of
 * unlocked spells. WriteTo and CalculateSize test the same conditions field by field, so the two
 * must stay in step. ReadFrom reverses WriteTo and skips field numbers it does not handle, so tags
 * 3 and 4 are passed over. The spell map is keyed by each spell's spellTemplateId, but only its
 * values go on the wire, and ReadFrom rebuilds the keys from the decoded items.
 */
namespace snake.game.model
{
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using protobuf;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class PlayerHeroTO : IMessage<PlayerHeroTO>, IMessage, IEquatable<PlayerHeroTO>, IDeepCloneable<PlayerHeroTO>
    {
        public string heroTemplateId;
        public int level;
        public string currentSkinId;
        public string currentSpellTemplateId;
        /// <summary>
        /// Field 6, length-delimited, used by WriteTo, CalculateSize and ReadFrom for the skin id
        /// list.
        /// </summary>
        public static FieldMeta<string> unlockedSkinIdsMeta = new FieldMeta<string>(false, 6, WireFormat.WireType.LengthDelimited, new StringMessageCodec());
        public List<string> unlockedSkinIds = new List<string>();
        /// <summary>
        /// Keyed by each item's spellTemplateId; the key itself is never serialized, so a key that
        /// differs from the item's own id is replaced by that id after a write and read, or after
        /// RefreshunlockedSpellsMap.
        /// </summary>
        public Dictionary<string, PlayerHeroSpellTO> unlockedSpells = new Dictionary<string, PlayerHeroSpellTO>();
        /// <summary>
        /// Field 7 metadata; the lambda supplies the codec with new PlayerHeroSpellTO instances to
        /// decode into.
        /// </summary>
        public static FieldMeta<PlayerHeroSpellTO> unlockedSpellsMeta = new FieldMeta<PlayerHeroSpellTO>(false, 7, WireFormat.WireType.LengthDelimited, new MessageClassCodec<PlayerHeroSpellTO>(() => new PlayerHeroSpellTO()));

        public PlayerHeroTO()
        {
        }

        /// <summary>
        /// Strings and the int are assigned directly, since strings are immutable; the list and map
        /// are passed to Cloner instead of being shared, and the results replace the empty
        /// collections set by the field initializers.
        /// </summary>
        public PlayerHeroTO(PlayerHeroTO other) : this()
        {
            this.heroTemplateId = other.heroTemplateId;
            this.level = other.level;
            this.currentSkinId = other.currentSkinId;
            this.unlockedSkinIds = Cloner.CloneImmutables<string>(other.unlockedSkinIds);
            this.unlockedSpells = Cloner.Clone<string, PlayerHeroSpellTO>(other.unlockedSpells);
            this.currentSpellTemplateId = other.currentSpellTemplateId;
        }

        public PlayerHeroTO Clone()
        {
            return new PlayerHeroTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerHeroTO(this);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as PlayerHeroTO);
        }

        /// <summary>
        /// Null is never equal and the same instance is equal without checking fields; otherwise
        /// each field is compared in turn and the first difference returns false.
        /// </summary>
        public bool Equals(PlayerHeroTO other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<string>(this.heroTemplateId, other.heroTemplateId))
            {
                return false;
            }
            if (this.level != other.level)
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.currentSkinId, other.currentSkinId))
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.unlockedSkinIds, other.unlockedSkinIds))
            {
                return false;
            }
            if (!Comparator.Equals<string, PlayerHeroSpellTO>(this.unlockedSpells, other.unlockedSpells))
            {
                return false;
            }
            if (!Comparator.Equals<string>(this.currentSpellTemplateId, other.currentSpellTemplateId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts from 1 and XORs in each field; null and empty strings and level 0 add nothing, so
        /// they hash alike. Example: level 3 with nothing else set gives 1 ^ 3 = 2.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if ((this.heroTemplateId != null) && (this.heroTemplateId.Length != 0))
            {
                hash ^= this.heroTemplateId.GetHashCode();
            }
            if (this.level != 0)
            {
                hash ^= this.level.GetHashCode();
            }
            if ((this.currentSkinId != null) && (this.currentSkinId.Length != 0))
            {
                hash ^= this.currentSkinId.GetHashCode();
            }
            // The list and map hash by their contents, so equal records give equal hashes.
            hash ^= Comparator.GetHashCode(this.unlockedSkinIds);
            hash ^= Comparator.GetHashCode(this.unlockedSpells);
            if ((this.currentSpellTemplateId != null) && (this.currentSpellTemplateId.Length != 0))
            {
                hash ^= this.currentSpellTemplateId.GetHashCode();
            }
            return hash;
        }

        /// <summary>
        /// Joins template id and level with a hyphen, e.g. "h1" at level 3 gives "h1-3"; a null
        /// template id formats as empty, giving "-3".
        /// </summary>
        public string GetHeroLevelId()
        {
            return string.Format("{0}-{1}", this.heroTemplateId, this.level);
        }

        /// <summary>
        /// Key selector for the spell map, the same property that ReadFrom and
        /// RefreshunlockedSpellsMap key on.
        /// </summary>
        public static string GetunlockedSpellsItemKey(PlayerHeroSpellTO item)
        {
            return item.spellTemplateId;
        }

        /// <summary>
        /// A spell id missing from unlockedSpells leaves to null and is reported at level 0.
        /// </summary>
        public string GetSpellLevelId(string spellTemplateId)
        {
            // Example: "s1" unlocked at spellLevel 2 gives "s1-2". TryGetValue throws on a null
            // spellTemplateId, so the id passed in must not be null.
            PlayerHeroSpellTO to;
            this.unlockedSpells.TryGetValue(spellTemplateId, out to);
            return string.Format("{0}-{1}", spellTemplateId, (to != null) ? to.spellLevel : 0);
        }

        /// <summary>
        /// Changes only the item; if it is already in unlockedSpells, its entry stays under the old
        /// key until RefreshunlockedSpellsMap runs.
        /// </summary>
        public static void SetunlockedSpellsItemKey(PlayerHeroSpellTO item, string key)
        {
            item.spellTemplateId = key;
        }

        /// <summary>
        /// Fields are emitted in number order 1, 2, 5, 6, 7, 8. A null string is skipped but an
        /// empty one is written as tag plus zero length; level 0 is skipped and reads back as the
        /// default 0.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (this.heroTemplateId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.heroTemplateId);
            }
            if (this.level != 0)
            {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteInt32(this.level);
            }
            if (this.currentSkinId != null)
            {
                output.WriteTag(5, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.currentSkinId);
            }
            FieldCodec.WriteTo<string>(output, unlockedSkinIdsMeta, this.unlockedSkinIds);
            // Only the map values are written, in the dictionary's enumeration order; the keys are
            // rebuilt from spellTemplateId on read.
            FieldCodec.WriteTo<PlayerHeroSpellTO>(output, unlockedSpellsMeta, this.unlockedSpells.Values);
            if (this.currentSpellTemplateId != null)
            {
                output.WriteTag(8, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.currentSpellTemplateId);
            }
        }

        /// <summary>
        /// The leading 1 is the one-byte tag each field needs, since all field numbers are below
        /// 16. Example: heroTemplateId "abc" costs 1 + (1 length byte + 3) = 5 bytes and level 300
        /// costs 1 + 2 = 3; a negative level takes a 10-byte varint.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (this.heroTemplateId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.heroTemplateId);
            }
            if (this.level != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(this.level);
            }
            if (this.currentSkinId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.currentSkinId);
            }
            size += FieldCodec.CalculateSize<string>(unlockedSkinIdsMeta, this.unlockedSkinIds);
            size += FieldCodec.CalculateSize<PlayerHeroSpellTO>(unlockedSpellsMeta, this.unlockedSpells.Values);
            if (this.currentSpellTemplateId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.currentSpellTemplateId);
            }
            return size;
        }

        /// <summary>
        /// Overwrites every scalar from other, even when other's value is null or 0. The skin list
        /// is appended, so ids present in both stay duplicated, and the spell map is replaced by
        /// DictionaryConcat's result.
        /// </summary>
        public void MergeFrom(PlayerHeroTO other)
        {
            if (other != null)
            {
                this.heroTemplateId = other.heroTemplateId;
                this.level = other.level;
                this.currentSkinId = other.currentSkinId;
                this.unlockedSkinIds.AddRange(other.unlockedSkinIds);
                this.unlockedSpells = DictionaryConcat.Concat<string, PlayerHeroSpellTO>(this.unlockedSpells, other.unlockedSpells);
                this.currentSpellTemplateId = other.currentSpellTemplateId;
            }
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of input, dispatching on field number
        /// only. Existing content is kept: skin ids are appended to the current list, and a string
        /// field seen twice keeps its last value.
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
                        this.heroTemplateId = input.ReadString();
                        break;

                    case 2:
                        this.level = input.ReadInt32();
                        break;

                    case 5:
                        this.currentSkinId = input.ReadString();
                        break;

                    case 6:
                        FieldCodec.ReadInto<string>(input, unlockedSkinIdsMeta, v => this.unlockedSkinIds.Add(v));
                        break;

                    case 7:
                        // Dictionary.Add throws if two decoded spells share a spellTemplateId, if
                        // the id is already in the map from before this call, or if the id is
                        // null.
                        FieldCodec.ReadInto<PlayerHeroSpellTO>(input, unlockedSpellsMeta, v => this.unlockedSpells.Add(v.spellTemplateId, v));
                        break;

                    case 8:
                        this.currentSpellTemplateId = input.ReadString();
                        break;

                    default:
                        // Unhandled field numbers, including 3 and 4, are skipped and not kept, so
                        // they are gone after the next WriteTo.
                        input.SkipLastField();
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the map from its current values, keyed by each item's present spellTemplateId,
        /// for use after ids have changed. Unlike ReadFrom it uses the indexer, so two items with
        /// the same id collapse to the later one instead of throwing.
        /// </summary>
        public void RefreshunlockedSpellsMap()
        {
            // The old dictionary's value view is enumerated after the field points at a new
            // dictionary, so the loop never writes to the collection it walks.
            Dictionary<string, PlayerHeroSpellTO>.ValueCollection values = this.unlockedSpells.Values;
            this.unlockedSpells = new Dictionary<string, PlayerHeroSpellTO>();
            foreach (PlayerHeroSpellTO to in values)
            {
                this.unlockedSpells[to.spellTemplateId] = to;
            }
        }
    }
}
