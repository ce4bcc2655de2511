/*
 * Defines protobuf audit messages that each record one player action as data from before and after
 * it: a shop purchase with currency lists, a deck save, a settings save, a current-deck switch, a
 * hero skin choice, a hero spell change and a skin unlock. Every class follows one pattern.
 * WriteTo emits fields in field-number order, and CalculateSize applies the same conditions so
 * that a parent message can length-prefix it. ReadFrom loops over tags until tag 0 and skips field
 * numbers it does not know. Clone and CloneMessage both go through the copy constructor, and the
 * currency lists use static FieldMeta descriptors shared by the write, size and read paths.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.game.model;


namespace snake.game.audit.proto
{
    /// <summary>
    /// Records a shop purchase as the item id in field 1 and the currency lists from before and
    /// after it in fields 2 and 3.
    /// </summary>
    public class PurchaseShopCurrencyItemAudit : IMessage<PurchaseShopCurrencyItemAudit>, IMessage, IEquatable<PurchaseShopCurrencyItemAudit>, IDeepCloneable<PurchaseShopCurrencyItemAudit>
    {
        /// <summary>
        /// Written whenever it is not null, so an empty string still produces a tag and a zero
        /// length; only null leaves field 1 out.
        /// </summary>
        public string shopItemId;
        /// <summary>
        /// Static, so one instance is shared by every instance of the class. It describes field 2
        /// as length-delimited Currency messages and builds each element read with a fresh Currency
        /// from the factory lambda. WriteTo, CalculateSize and ReadFrom all take it, so the field
        /// number lives here rather than in those methods.
        /// </summary>
        public static FieldMeta<Currency> currenciesBeforeMeta = new FieldMeta<Currency>(false, 2, WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(new MessageClassCodec<Currency>.Factory(() => new Currency())));
        /// <summary>
        /// Starts as an empty list and is not set to null anywhere here, so WriteTo, CalculateSize
        /// and MergeFrom use it without null checks.
        /// </summary>
        public List<Currency> currenciesBefore = new List<Currency>();
        public static FieldMeta<Currency> currenciesAfterMeta = new FieldMeta<Currency>(false, 3, WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(new MessageClassCodec<Currency>.Factory(() => new Currency())));
        public List<Currency> currenciesAfter = new List<Currency>();

        public PurchaseShopCurrencyItemAudit()
        {
        }

        /// <summary>
        /// Deep copy. Other must not be null, since its fields are read without a check. The :
        /// this() call runs the empty constructor first, and then the initializer lists are
        /// replaced by clones.
        /// </summary>
        public PurchaseShopCurrencyItemAudit(PurchaseShopCurrencyItemAudit other) : this()
        {
            shopItemId = other.shopItemId;
            // Goes through Cloner rather than taking other's list, so adding to or removing from
            // the copy's list leaves the source's list unchanged.
            currenciesBefore = Cloner.Clone<Currency>(other.currenciesBefore);
            currenciesAfter = Cloner.Clone<Currency>(other.currenciesAfter);
        }

        public PurchaseShopCurrencyItemAudit Clone()
        {
            return new PurchaseShopCurrencyItemAudit(this);
        }

        /// <summary>
        /// Makes the same copy as Clone, typed as object for callers that only know the untyped
        /// message interface.
        /// </summary>
        public object CloneMessage()
        {
            return new PurchaseShopCurrencyItemAudit(this);
        }

        /// <summary>
        /// The as cast yields null for null or any other type, and the typed overload turns that
        /// into false.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as PurchaseShopCurrencyItemAudit);
        }

        /// <summary>
        /// Null gives false and the same reference gives true before any field is compared.
        /// Otherwise the id and both lists must match through Comparator, checked in that order and
        /// stopping at the first difference.
        /// </summary>
        public bool Equals(PurchaseShopCurrencyItemAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<string>(shopItemId, other.shopItemId)) return false;
            if (!Comparator.Equals<Currency>(currenciesBefore, other.currenciesBefore)) return false;
            if (!Comparator.Equals<Currency>(currenciesAfter, other.currenciesAfter)) return false;
            return true;
        }

        /// <summary>
        /// Starts at 1 and XORs in each field's hash. The id contributes only when it is non-empty,
        /// so a null id and an empty id hash alike, while the lists always contribute through
        /// Comparator.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (shopItemId != null && shopItemId.Length != 0) hash ^= shopItemId.GetHashCode();
            hash ^= Comparator.GetHashCode(currenciesBefore);
            hash ^= Comparator.GetHashCode(currenciesAfter);
            return hash;
        }

        /// <summary>
        /// Writes field 1 by hand, then hands each list with its FieldMeta to FieldCodec, keeping
        /// the field order 1, 2, 3. Any change here has to be mirrored in CalculateSize, or the
        /// size a parent writes before this message will not match its bytes.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (shopItemId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(shopItemId);
            }
            protobuf.FieldCodec.WriteTo<Currency>(output, currenciesBeforeMeta, currenciesBefore);
            protobuf.FieldCodec.WriteTo<Currency>(output, currenciesAfterMeta, currenciesAfter);
        }

        public int CalculateSize()
        {
            int size = 0;
            // Uses the same null test as WriteTo. For shopItemId "abc" this adds one tag byte, one
            // length byte and three bytes of text, 5 in all.
            if (shopItemId != null)
            {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(shopItemId);
            }
            // FieldCodec sizes each list with the same FieldMeta that WriteTo uses, so the total
            // stays equal to the number of bytes WriteTo emits.
            size += protobuf.FieldCodec.CalculateSize<Currency>(currenciesBeforeMeta, currenciesBefore);
            size += protobuf.FieldCodec.CalculateSize<Currency>(currenciesAfterMeta, currenciesAfter);
            return size;
        }

        /// <summary>
        /// A null other leaves this instance unchanged. The id takes other's value as it stands,
        /// while the lists are appended to, so merging two audits with two currencies in each list
        /// leaves four in each.
        /// </summary>
        public void MergeFrom(PurchaseShopCurrencyItemAudit other)
        {
            if (other == null)
            {
                return;
            }
            shopItemId = other.shopItemId;
            currenciesBefore.AddRange(other.currenciesBefore);
            currenciesAfter.AddRange(other.currenciesAfter);
        }

        /// <summary>
        /// Reads into this instance without clearing it first, so a second read overwrites the id
        /// and appends to the lists. The loop stops when ReadTag returns 0, which marks the end of
        /// the input or of the enclosing message.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    case 1:
                        shopItemId = input.ReadString();
                        break;
                    case 2:
                        // FieldCodec decodes the field and passes each element to the lambda, so
                        // each occurrence of field 2 adds to currenciesBefore in stream order.
                        protobuf.FieldCodec.ReadInto<Currency>(input, currenciesBeforeMeta, v => currenciesBefore.Add(v));
                        break;
                    case 3:
                        protobuf.FieldCodec.ReadInto<Currency>(input, currenciesAfterMeta, v => currenciesAfter.Add(v));
                        break;
                    default:
                        // Unknown field numbers are skipped rather than rejected, so input
                        // carrying extra fields still reads. The skipped data is not kept and is
                        // not written out again.
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}

namespace snake.game.audit.proto
{
    /// <summary>
    /// Holds a deck before and after a save as two nested HeroDeck messages in fields 1 and 2.
    /// Either deck may be null, and a null deck is left out of the output.
    /// </summary>
    public class SaveDeckAudit : IMessage<SaveDeckAudit>, IMessage, IEquatable<SaveDeckAudit>, IDeepCloneable<SaveDeckAudit>
    {
        public snake.game.model.HeroDeck newDeck;
        public snake.game.model.HeroDeck previousDeck;

        public SaveDeckAudit()
        {
        }

        public SaveDeckAudit(SaveDeckAudit other) : this()
        {
            // A null deck stays null. Otherwise the deck is cloned, so the copy shares no deck
            // instance with other.
            newDeck = other.newDeck != null ? Cloner.Clone<snake.game.model.HeroDeck>(other.newDeck) : null;
            previousDeck = other.previousDeck != null ? Cloner.Clone<snake.game.model.HeroDeck>(other.previousDeck) : null;
        }

        public SaveDeckAudit Clone()
        {
            return new SaveDeckAudit(this);
        }

        public object CloneMessage()
        {
            return new SaveDeckAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as SaveDeckAudit);
        }

        public bool Equals(SaveDeckAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<snake.game.model.HeroDeck>(newDeck, other.newDeck)) return false;
            if (!Comparator.Equals<snake.game.model.HeroDeck>(previousDeck, other.previousDeck)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Null decks add nothing, so the hash stays at its starting value of 1 when both decks
            // are absent.
            if (newDeck != null) hash ^= newDeck.GetHashCode();
            if (previousDeck != null) hash ^= previousDeck.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Nested decks are written with WriteMessage, which puts the message's length before its
        /// bytes; that length comes from the deck's own size calculation.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (newDeck != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(newDeck);
            }
            if (previousDeck != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(previousDeck);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (newDeck != null)
            {
                // ComputeMessageSize covers the length prefix and the deck's bytes. A 10-byte deck
                // with tag 1 adds 1 + 1 + 10 = 12.
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeMessageSize(newDeck);
            }
            if (previousDeck != null)
            {
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeMessageSize(previousDeck);
            }
            return size;
        }

        /// <summary>
        /// A present deck in other is merged into this one field by field, and an empty HeroDeck is
        /// created first when this side has none. A null deck in other leaves this side's deck as
        /// it is.
        /// </summary>
        public void MergeFrom(SaveDeckAudit other)
        {
            if (other == null)
            {
                return;
            }
            if (other.newDeck != null)
            {
                if (newDeck == null)
                {
                    newDeck = new snake.game.model.HeroDeck();
                }
                newDeck.MergeFrom(other.newDeck);
            }
            if (other.previousDeck != null)
            {
                if (previousDeck == null)
                {
                    previousDeck = new snake.game.model.HeroDeck();
                }
                previousDeck.MergeFrom(other.previousDeck);
            }
        }

        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    // The deck is created only when missing, and ReadMessage merges into the
                    // existing one, so two occurrences of field 1 in the input combine into a
                    // single deck.
                    case 1:
                        if (newDeck == null)
                        {
                            newDeck = new snake.game.model.HeroDeck();
                        }
                        input.ReadMessage(newDeck);
                        break;
                    case 2:
                        if (previousDeck == null)
                        {
                            previousDeck = new snake.game.model.HeroDeck();
                        }
                        input.ReadMessage(previousDeck);
                        break;
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}

namespace snake.game.audit.proto
{
    /// <summary>
    /// Records saved player settings as one nested message in field 1. Null settings write nothing,
    /// so the whole message can be zero bytes long.
    /// </summary>
    public class SaveSettingsAudit : IMessage<SaveSettingsAudit>, IMessage, IEquatable<SaveSettingsAudit>, IDeepCloneable<SaveSettingsAudit>
    {
        public snake.game.model.PlayerSettingsTO settings;

        public SaveSettingsAudit()
        {
        }

        public SaveSettingsAudit(SaveSettingsAudit other) : this()
        {
            // Applies the same null-preserving deep copy as the deck audit to the single settings
            // message.
            settings = other.settings != null ? Cloner.Clone<snake.game.model.PlayerSettingsTO>(other.settings) : null;
        }

        public SaveSettingsAudit Clone()
        {
            return new SaveSettingsAudit(this);
        }

        public object CloneMessage()
        {
            return new SaveSettingsAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as SaveSettingsAudit);
        }

        public bool Equals(SaveSettingsAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<snake.game.model.PlayerSettingsTO>(settings, other.settings)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (settings != null) hash ^= settings.GetHashCode();
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (settings != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(settings);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (settings != null)
            {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeMessageSize(settings);
            }
            return size;
        }

        public void MergeFrom(SaveSettingsAudit other)
        {
            if (other == null)
            {
                return;
            }
            // Merges into the existing settings rather than replacing them, so the result depends
            // on PlayerSettingsTO.MergeFrom; a null value in other changes nothing.
            if (other.settings != null)
            {
                if (settings == null)
                {
                    settings = new snake.game.model.PlayerSettingsTO();
                }
                settings.MergeFrom(other.settings);
            }
        }

        /// <summary>
        /// Field 1 is read into the current settings instance, which is created the first time the
        /// field appears; any other field number is skipped.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    case 1:
                        if (settings == null)
                        {
                            settings = new snake.game.model.PlayerSettingsTO();
                        }
                        input.ReadMessage(settings);
                        break;
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}

namespace snake.game.audit.proto
{
    /// <summary>
    /// Records a switch of the current deck as two int32 indices, the new one in field 1 and the
    /// previous one in field 2.
    /// </summary>
    public class SetCurrentDeckAudit : IMessage<SetCurrentDeckAudit>, IMessage, IEquatable<SetCurrentDeckAudit>, IDeepCloneable<SetCurrentDeckAudit>
    {
        /// <summary>
        /// An index of 0 is never written, so after a round trip 0 and absent look the same.
        /// ReadFrom leaves the field at its default of 0 when the tag is missing.
        /// </summary>
        public int newDeckIndex;
        public int previousDeckIndex;

        public SetCurrentDeckAudit()
        {
        }

        public SetCurrentDeckAudit(SetCurrentDeckAudit other) : this()
        {
            newDeckIndex = other.newDeckIndex;
            previousDeckIndex = other.previousDeckIndex;
        }

        public SetCurrentDeckAudit Clone()
        {
            return new SetCurrentDeckAudit(this);
        }

        public object CloneMessage()
        {
            return new SetCurrentDeckAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as SetCurrentDeckAudit);
        }

        public bool Equals(SetCurrentDeckAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (newDeckIndex != other.newDeckIndex) return false;
            if (previousDeckIndex != other.previousDeckIndex) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Zero values are skipped, in step with WriteTo leaving them out, so an instance with
            // both indices at 0 hashes to 1.
            if (newDeckIndex != 0) hash ^= newDeckIndex.GetHashCode();
            if (previousDeckIndex != 0) hash ^= previousDeckIndex.GetHashCode();
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            // Uses varint encoding, so index 3 with tag 1 takes two bytes. WriteInt32 sign-extends
            // negative indices, and they take ten bytes.
            if (newDeckIndex != 0)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt32(newDeckIndex);
            }
            if (previousDeckIndex != 0)
            {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteInt32(previousDeckIndex);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (newDeckIndex != 0)
            {
                // Follows WriteTo's zero checks, so newDeckIndex 3 with previousDeckIndex 0 gives
                // 1 + 1 = 2 bytes in total.
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(newDeckIndex);
            }
            if (previousDeckIndex != 0)
            {
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(previousDeckIndex);
            }
            return size;
        }

        /// <summary>
        /// Both indices are copied from other as they stand; a null other changes nothing.
        /// </summary>
        public void MergeFrom(SetCurrentDeckAudit other)
        {
            if (other == null)
            {
                return;
            }
            newDeckIndex = other.newDeckIndex;
            previousDeckIndex = other.previousDeckIndex;
        }

        /// <summary>
        /// Each occurrence of a field replaces the value read before it, so the last one in the
        /// stream wins.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    case 1:
                        newDeckIndex = input.ReadInt32();
                        break;
                    case 2:
                        previousDeckIndex = input.ReadInt32();
                        break;
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}

namespace snake.game.audit.proto
{
    /// <summary>
    /// Records a skin choice as two strings: the hero template in field 1 and the skin template in
    /// field 2.
    /// </summary>
    public class SetHeroSkinAudit : IMessage<SetHeroSkinAudit>, IMessage, IEquatable<SetHeroSkinAudit>, IDeepCloneable<SetHeroSkinAudit>
    {
        public string heroTemplateId;
        public string heroSkinTemplateId;

        public SetHeroSkinAudit()
        {
        }

        public SetHeroSkinAudit(SetHeroSkinAudit other) : this()
        {
            heroTemplateId = other.heroTemplateId;
            heroSkinTemplateId = other.heroSkinTemplateId;
        }

        public SetHeroSkinAudit Clone()
        {
            return new SetHeroSkinAudit(this);
        }

        public object CloneMessage()
        {
            return new SetHeroSkinAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as SetHeroSkinAudit);
        }

        public bool Equals(SetHeroSkinAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<string>(heroTemplateId, other.heroTemplateId)) return false;
            if (!Comparator.Equals<string>(heroSkinTemplateId, other.heroSkinTemplateId)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Empty and null strings both leave the hash unchanged, even though WriteTo still
            // writes an empty string.
            if (heroTemplateId != null && heroTemplateId.Length != 0) hash ^= heroTemplateId.GetHashCode();
            if (heroSkinTemplateId != null && heroSkinTemplateId.Length != 0) hash ^= heroSkinTemplateId.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Each string is written as tag, length and UTF-8 bytes when it is not null, with field 1
        /// written before field 2.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (heroTemplateId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(heroTemplateId);
            }
            if (heroSkinTemplateId != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(heroSkinTemplateId);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (heroTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(heroTemplateId);
            }
            if (heroSkinTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(heroSkinTemplateId);
            }
            return size;
        }

        /// <summary>
        /// Both strings take other's values as they stand; a null other changes nothing.
        /// </summary>
        public void MergeFrom(SetHeroSkinAudit other)
        {
            if (other == null)
            {
                return;
            }
            heroTemplateId = other.heroTemplateId;
            heroSkinTemplateId = other.heroSkinTemplateId;
        }

        /// <summary>
        /// Reads strings until tag 0, and a repeated field number overwrites the value read
        /// earlier.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    case 1:
                        heroTemplateId = input.ReadString();
                        break;
                    case 2:
                        heroSkinTemplateId = input.ReadString();
                        break;
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}

namespace snake.game.audit.proto
{
    /// <summary>
    /// Records a spell change on a hero: the hero template in field 1, the spell it had in field 2
    /// and the spell that replaces it in field 3.
    /// </summary>
    public class SetHeroSpellAudit : IMessage<SetHeroSpellAudit>, IMessage, IEquatable<SetHeroSpellAudit>, IDeepCloneable<SetHeroSpellAudit>
    {
        public string heroTemplateId;
        public string currentSpellTemplateId;
        public string newSpellTemplateId;

        public SetHeroSpellAudit()
        {
        }

        public SetHeroSpellAudit(SetHeroSpellAudit other) : this()
        {
            heroTemplateId = other.heroTemplateId;
            currentSpellTemplateId = other.currentSpellTemplateId;
            newSpellTemplateId = other.newSpellTemplateId;
        }

        public SetHeroSpellAudit Clone()
        {
            return new SetHeroSpellAudit(this);
        }

        public object CloneMessage()
        {
            return new SetHeroSpellAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as SetHeroSpellAudit);
        }

        public bool Equals(SetHeroSpellAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<string>(heroTemplateId, other.heroTemplateId)) return false;
            if (!Comparator.Equals<string>(currentSpellTemplateId, other.currentSpellTemplateId)) return false;
            if (!Comparator.Equals<string>(newSpellTemplateId, other.newSpellTemplateId)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (heroTemplateId != null && heroTemplateId.Length != 0) hash ^= heroTemplateId.GetHashCode();
            if (currentSpellTemplateId != null && currentSpellTemplateId.Length != 0) hash ^= currentSpellTemplateId.GetHashCode();
            if (newSpellTemplateId != null && newSpellTemplateId.Length != 0) hash ^= newSpellTemplateId.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Fields are written in number order, 1 to 3, each only when it is not null.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (heroTemplateId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(heroTemplateId);
            }
            if (currentSpellTemplateId != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(currentSpellTemplateId);
            }
            if (newSpellTemplateId != null)
            {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(newSpellTemplateId);
            }
        }

        /// <summary>
        /// Sums three independent terms that use WriteTo's null tests. With only heroTemplateId
        /// "abcd" set, the size is 1 + 1 + 4 = 6.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (heroTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(heroTemplateId);
            }
            if (currentSpellTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(currentSpellTemplateId);
            }
            if (newSpellTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeStringSize(newSpellTemplateId);
            }
            return size;
        }

        /// <summary>
        /// Copies all three strings from other as they stand.
        /// </summary>
        public void MergeFrom(SetHeroSpellAudit other)
        {
            if (other == null)
            {
                return;
            }
            heroTemplateId = other.heroTemplateId;
            currentSpellTemplateId = other.currentSpellTemplateId;
            newSpellTemplateId = other.newSpellTemplateId;
        }

        /// <summary>
        /// Field numbers 1 to 3 map to the three strings, and anything else is skipped.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    case 1:
                        heroTemplateId = input.ReadString();
                        break;
                    case 2:
                        currentSpellTemplateId = input.ReadString();
                        break;
                    case 3:
                        newSpellTemplateId = input.ReadString();
                        break;
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}

namespace snake.game.audit.proto
{
    /// <summary>
    /// Records a skin unlock: hero and skin template strings in fields 1 and 2, and the currency
    /// lists from before and after the unlock in fields 4 and 5.
    /// </summary>
    public class UnlockHeroSkinAudit : IMessage<UnlockHeroSkinAudit>, IMessage, IEquatable<UnlockHeroSkinAudit>, IDeepCloneable<UnlockHeroSkinAudit>
    {
        public string heroTemplateId;
        public string skinTemplateId;
        /// <summary>
        /// Has the same shape as the purchase audit's descriptors, but with field number 4 here and
        /// 5 on the next one. ReadFrom's cases 4 and 5 have to stay in step with these numbers.
        /// </summary>
        public static FieldMeta<Currency> currenciesBeforeMeta = new FieldMeta<Currency>(false, 4, WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(new MessageClassCodec<Currency>.Factory(() => new Currency())));
        public List<Currency> currenciesBefore = new List<Currency>();
        public static FieldMeta<Currency> currenciesAfterMeta = new FieldMeta<Currency>(false, 5, WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(new MessageClassCodec<Currency>.Factory(() => new Currency())));
        public List<Currency> currenciesAfter = new List<Currency>();

        public UnlockHeroSkinAudit()
        {
        }

        /// <summary>
        /// The strings are assigned directly, while the currency lists are cloned so that the copy
        /// owns its lists.
        /// </summary>
        public UnlockHeroSkinAudit(UnlockHeroSkinAudit other) : this()
        {
            heroTemplateId = other.heroTemplateId;
            skinTemplateId = other.skinTemplateId;
            currenciesBefore = Cloner.Clone<Currency>(other.currenciesBefore);
            currenciesAfter = Cloner.Clone<Currency>(other.currenciesAfter);
        }

        public UnlockHeroSkinAudit Clone()
        {
            return new UnlockHeroSkinAudit(this);
        }

        public object CloneMessage()
        {
            return new UnlockHeroSkinAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as UnlockHeroSkinAudit);
        }

        public bool Equals(UnlockHeroSkinAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<string>(heroTemplateId, other.heroTemplateId)) return false;
            if (!Comparator.Equals<string>(skinTemplateId, other.skinTemplateId)) return false;
            if (!Comparator.Equals<Currency>(currenciesBefore, other.currenciesBefore)) return false;
            if (!Comparator.Equals<Currency>(currenciesAfter, other.currenciesAfter)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (heroTemplateId != null && heroTemplateId.Length != 0) hash ^= heroTemplateId.GetHashCode();
            if (skinTemplateId != null && skinTemplateId.Length != 0) hash ^= skinTemplateId.GetHashCode();
            // The lists always contribute through Comparator's list hash, even when they are
            // empty.
            hash ^= Comparator.GetHashCode(currenciesBefore);
            hash ^= Comparator.GetHashCode(currenciesAfter);
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            if (heroTemplateId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(heroTemplateId);
            }
            if (skinTemplateId != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(skinTemplateId);
            }
            // The lists go after the two strings, so the output order is 1, 2, 4, 5.
            protobuf.FieldCodec.WriteTo<Currency>(output, currenciesBeforeMeta, currenciesBefore);
            protobuf.FieldCodec.WriteTo<Currency>(output, currenciesAfterMeta, currenciesAfter);
        }

        public int CalculateSize()
        {
            int size = 0;
            if (heroTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(heroTemplateId);
            }
            if (skinTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(skinTemplateId);
            }
            // Uses the same descriptors as WriteTo, so the list sizes include their field 4 and 5
            // tags.
            size += protobuf.FieldCodec.CalculateSize<Currency>(currenciesBeforeMeta, currenciesBefore);
            size += protobuf.FieldCodec.CalculateSize<Currency>(currenciesAfterMeta, currenciesAfter);
            return size;
        }

        public void MergeFrom(UnlockHeroSkinAudit other)
        {
            if (other == null)
            {
                return;
            }
            heroTemplateId = other.heroTemplateId;
            skinTemplateId = other.skinTemplateId;
            // Appends other's currencies after the existing ones, so each list holds this side's
            // entries first and then other's.
            currenciesBefore.AddRange(other.currenciesBefore);
            currenciesAfter.AddRange(other.currenciesAfter);
        }

        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    case 1:
                        heroTemplateId = input.ReadString();
                        break;
                    case 2:
                        skinTemplateId = input.ReadString();
                        break;
                    // No case handles field 3, so such a field in the input falls to default and
                    // is skipped.
                    case 4:
                        protobuf.FieldCodec.ReadInto<Currency>(input, currenciesBeforeMeta, v => currenciesBefore.Add(v));
                        break;
                    case 5:
                        protobuf.FieldCodec.ReadInto<Currency>(input, currenciesAfterMeta, v => currenciesAfter.Add(v));
                        break;
                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }
    }
}
