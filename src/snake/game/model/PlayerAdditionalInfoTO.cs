/*
 * Holds a player's extra profile data as a protobuf message with ten fields, and converts it to
 * and from the wire. WriteTo emits present fields in ascending field-number order. CalculateSize
 * must count exactly the bytes WriteTo emits, so any condition changed in one must change in the
 * other. ReadFrom dispatches each tag to the field with that number, and MergeFrom folds one
 * instance into another. Repeated fields go through the static descriptors declared in the class's
 * other part, and bundles is a dictionary whose key is each bundle's iapId.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
namespace snake.game.model {
    public partial class PlayerAdditionalInfoTO : IMessage<PlayerAdditionalInfoTO>
    {
        /// <summary>
        /// Field 1. It stays null after the default constructor and is written only when set.
        /// </summary>
        public PlayerSettingsTO settings;
        /// <summary>
        /// Field 7, a varint. Zero is never written, so a zero count and an absent field read back
        /// the same.
        /// </summary>
        public int playedPvEGames;
        public SpecialIconInfo iconInfo;
        /// <summary>
        /// Repeated fields start as empty lists rather than null, so MergeFrom and ReadFrom can
        /// append to them without null checks.
        /// </summary>
        public List<string> unlockedIconIds = new List<string>();
        public List<string> openedOneTimeGatchas = new List<string>();
        public List<BoostedCurrentyTO> currencyBoosts = new List<BoostedCurrentyTO>();
        public List<FreeGachaTO> freeGachas = new List<FreeGachaTO>();
        public List<snake.model.tutorial.PassiveTutorialStage> completedPassiveTutorialStages = new List<snake.model.tutorial.PassiveTutorialStage>();
        public List<string> unlockedAllianceBadgeIconIds = new List<string>();
        /// <summary>
        /// Field 9. Only the values go on the wire; ReadFrom restores each key from the value's
        /// iapId.
        /// </summary>
        public Dictionary<string, BundleInfoTO> bundles = new Dictionary<string, BundleInfoTO>();
        public PlayerAdditionalInfoTO()
        {
        }
        /// <summary>
        /// Nested messages are cloned only when present, so a null settings or iconInfo stays null.
        /// String and enum lists use CloneImmutables, while message lists and the bundle map use
        /// Clone. Both Clone and CloneMessage build their copies here.
        /// </summary>
        public PlayerAdditionalInfoTO(PlayerAdditionalInfoTO other) : this()
        {
            if(other.settings != null)
            {
                settings = protobuf.Cloner.Clone<PlayerSettingsTO>(other.settings);
            }
            unlockedIconIds = protobuf.Cloner.CloneImmutables<string>(other.unlockedIconIds);
            openedOneTimeGatchas = protobuf.Cloner.CloneImmutables<string>(other.openedOneTimeGatchas);
            currencyBoosts = protobuf.Cloner.Clone<BoostedCurrentyTO>(other.currencyBoosts);
            freeGachas = protobuf.Cloner.Clone<FreeGachaTO>(other.freeGachas);
            completedPassiveTutorialStages = protobuf.Cloner.CloneImmutables<snake.model.tutorial.PassiveTutorialStage>(other.completedPassiveTutorialStages);
            playedPvEGames = other.playedPvEGames;
            unlockedAllianceBadgeIconIds = protobuf.Cloner.CloneImmutables<string>(other.unlockedAllianceBadgeIconIds);
            bundles = protobuf.Cloner.Clone<string, BundleInfoTO>(other.bundles);
            if(other.iconInfo != null)
            {
                iconInfo = protobuf.Cloner.Clone<SpecialIconInfo>(other.iconInfo);
            }
        }
        public PlayerAdditionalInfoTO Clone()
        {
            return new PlayerAdditionalInfoTO(this);
        }
        public object CloneMessage()
        {
            return new PlayerAdditionalInfoTO(this);
        }
        /// <summary>
        /// A value that is not a PlayerAdditionalInfoTO becomes null through the as cast, so it
        /// compares unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as PlayerAdditionalInfoTO);
        }
        /// <summary>
        /// Null gives false and the same reference gives true before any field is read. After that,
        /// fields are compared in field-number order and the method stops at the first difference;
        /// the trailing numbers are the wire field numbers.
        /// </summary>
        public bool Equals(PlayerAdditionalInfoTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (!protobuf.Comparator.Equals(settings, other.settings)) return false;       // 1
            if (!protobuf.Comparator.Equals(unlockedIconIds, other.unlockedIconIds)) return false;       // 2
            if (!protobuf.Comparator.Equals(openedOneTimeGatchas, other.openedOneTimeGatchas)) return false;       // 3
            if (!protobuf.Comparator.Equals(currencyBoosts, other.currencyBoosts)) return false;       // 4
            if (!protobuf.Comparator.Equals(freeGachas, other.freeGachas)) return false;       // 5
            if (!protobuf.Comparator.Equals(completedPassiveTutorialStages, other.completedPassiveTutorialStages)) return false;       // 6
            // playedPvEGames is compared directly, while every other field, whether a nullable
            // message or a collection, goes through Comparator.
            if (playedPvEGames != other.playedPvEGames) return false;       // 7
            if (!protobuf.Comparator.Equals(unlockedAllianceBadgeIconIds, other.unlockedAllianceBadgeIconIds)) return false;       // 8
            if (!protobuf.Comparator.Equals(bundles, other.bundles)) return false;       // 9
            if (!protobuf.Comparator.Equals(iconInfo, other.iconInfo)) return false;       // 10
            return true;
        }
        /// <summary>
        /// Collection fields are hashed by content, so two equal instances with distinct lists
        /// share a hash; zero and null scalars are skipped so they hash like unset fields.
        /// </summary>
        public override int GetHashCode()
        {
            // Each field's hash is folded in with XOR, so reordering these lines does not change
            // the result.
            int hash = 1;
            if (settings != null) hash ^= settings.GetHashCode();
            hash ^= protobuf.Comparator.GetHashCode(unlockedIconIds);
            hash ^= protobuf.Comparator.GetHashCode(openedOneTimeGatchas);
            hash ^= protobuf.Comparator.GetHashCode(currencyBoosts);
            hash ^= protobuf.Comparator.GetHashCode(freeGachas);
            hash ^= protobuf.Comparator.GetHashCode(completedPassiveTutorialStages);
            if (playedPvEGames != 0) hash ^= playedPvEGames.GetHashCode();
            hash ^= protobuf.Comparator.GetHashCode(unlockedAllianceBadgeIconIds);
            hash ^= protobuf.Comparator.GetHashCode(bundles);
            if (iconInfo != null) hash ^= iconInfo.GetHashCode();
            return hash;
        }
        /// <summary>
        /// Nested messages are written with WriteMessage, which prefixes their length, and repeated
        /// fields go through FieldCodec with that field's descriptor.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // An absent settings writes nothing. An empty but non-null one still writes a tag byte
            // and a zero length, 2 bytes.
            if (settings != null)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(settings);
            }
            protobuf.FieldCodec.WriteTo<string>(output, unlockedIconIdsMeta, unlockedIconIds);
            protobuf.FieldCodec.WriteTo<string>(output, openedOneTimeGatchasMeta, openedOneTimeGatchas);
            protobuf.FieldCodec.WriteTo<BoostedCurrentyTO>(output, currencyBoostsMeta, currencyBoosts);
            protobuf.FieldCodec.WriteTo<FreeGachaTO>(output, freeGachasMeta, freeGachas);
            protobuf.FieldCodec.WriteTo<snake.model.tutorial.PassiveTutorialStage>(output, completedPassiveTutorialStagesMeta, completedPassiveTutorialStages);
            // Example: playedPvEGames = 5 gives the tag byte (7 << 3) | 0 = 56 followed by the
            // single varint byte 5, 2 bytes in all.
            if (playedPvEGames != 0)
            {
                output.WriteTag(7, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(playedPvEGames);
            }
            protobuf.FieldCodec.WriteTo<string>(output, unlockedAllianceBadgeIconIdsMeta, unlockedAllianceBadgeIconIds);
            // Bundles are written in the dictionary's enumeration order, one field-9 entry per
            // value.
            protobuf.FieldCodec.WriteTo<BundleInfoTO>(output, bundlesMeta, bundles.Values);
            if (iconInfo != null)
            {
                output.WriteTag(10, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(iconInfo);
            }
        }
        /// <summary>
        /// Each entry is tag size plus payload size. All field numbers here are below 16, so every
        /// ComputeTagSize returns 1 byte; for example, (10 &lt;&lt; 3) | 2 = 82.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (settings != null)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(1) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(settings);
            }
            size += protobuf.FieldCodec.CalculateSize<string>(unlockedIconIdsMeta, unlockedIconIds);
            size += protobuf.FieldCodec.CalculateSize<string>(openedOneTimeGatchasMeta, openedOneTimeGatchas);
            size += protobuf.FieldCodec.CalculateSize<BoostedCurrentyTO>(currencyBoostsMeta, currencyBoosts);
            size += protobuf.FieldCodec.CalculateSize<FreeGachaTO>(freeGachasMeta, freeGachas);
            size += protobuf.FieldCodec.CalculateSize<snake.model.tutorial.PassiveTutorialStage>(completedPassiveTutorialStagesMeta, completedPassiveTutorialStages);
            if (playedPvEGames != 0)
            {
                // A negative count takes a ten-byte varint under protobuf's int32 encoding, so -1
                // adds 1 + 10 = 11 bytes.
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(7) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(playedPvEGames);
            }
            size += protobuf.FieldCodec.CalculateSize<string>(unlockedAllianceBadgeIconIdsMeta, unlockedAllianceBadgeIconIds);
            size += protobuf.FieldCodec.CalculateSize<BundleInfoTO>(bundlesMeta, bundles.Values);
            if (iconInfo != null)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(10) + Google.Protobuf.CodedOutputStream.ComputeMessageSize(iconInfo);
            }
            return size;
        }
        /// <summary>
        /// Nested messages merge recursively, repeated fields append, the count is replaced, and
        /// the bundle map is combined through DictionaryConcat.
        /// </summary>
        public void MergeFrom(PlayerAdditionalInfoTO other)
        {
            if (other == null)
            {
                return;
            }
            if (other.settings != null)
            {
                // A missing local message is created first so the merge has a target. The object
                // held by other is never stored here.
                if (settings == null)
                {
                    settings = new PlayerSettingsTO();
                }
                settings.MergeFrom(other.settings);
            }
            // AddRange keeps duplicates and copies references. Merging ["a"] into ["a"] yields
            // ["a", "a"], and the BoostedCurrentyTO and FreeGachaTO objects appended below become
            // shared with other.
            unlockedIconIds.AddRange(other.unlockedIconIds);
            openedOneTimeGatchas.AddRange(other.openedOneTimeGatchas);
            currencyBoosts.AddRange(other.currencyBoosts);
            freeGachas.AddRange(other.freeGachas);
            completedPassiveTutorialStages.AddRange(other.completedPassiveTutorialStages);
            // The count is copied even when other's count is zero, so merging in an instance that
            // never set it resets this count to 0.
            playedPvEGames = other.playedPvEGames;
            unlockedAllianceBadgeIconIds.AddRange(other.unlockedAllianceBadgeIconIds);
            bundles = protobuf.DictionaryConcat.Concat<string, BundleInfoTO>(bundles, other.bundles);
            if (other.iconInfo != null)
            {
                if (iconInfo == null)
                {
                    iconInfo = new SpecialIconInfo();
                }
                iconInfo.MergeFrom(other.iconInfo);
            }
        }
        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of input, and dispatches on the field
        /// number alone without checking the tag's wire type. Reading into a populated instance
        /// appends to its lists.
        /// </summary>
        public void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
            {
                default:
                {
                    // Field numbers this class does not handle, such as 7's neighbour 11, are
                    // skipped, so input carrying extra fields still parses.
                    input.SkipLastField();
                    break;
                }
                case 1:
                {
                    // If field 1 appears more than once, each occurrence is read into the same
                    // settings object, so later values merge into earlier ones.
                    if (settings == null)
                    {
                        settings = new PlayerSettingsTO();
                    }
                    input.ReadMessage(settings);
                    break;
                }
                case 2:
                {
                    protobuf.FieldCodec.ReadInto<string>(input, unlockedIconIdsMeta, (v) => unlockedIconIds.Add(v));
                    break;
                }
                case 3:
                {
                    protobuf.FieldCodec.ReadInto<string>(input, openedOneTimeGatchasMeta, (v) => openedOneTimeGatchas.Add(v));
                    break;
                }
                case 4:
                {
                    protobuf.FieldCodec.ReadInto<BoostedCurrentyTO>(input, currencyBoostsMeta, (v) => currencyBoosts.Add(v));
                    break;
                }
                case 5:
                {
                    protobuf.FieldCodec.ReadInto<FreeGachaTO>(input, freeGachasMeta, (v) => freeGachas.Add(v));
                    break;
                }
                case 6:
                {
                    protobuf.FieldCodec.ReadInto<snake.model.tutorial.PassiveTutorialStage>(input, completedPassiveTutorialStagesMeta, (v) => completedPassiveTutorialStages.Add(v));
                    break;
                }
                case 7:
                {
                    // If field 7 appears more than once, only the last value read is kept.
                    playedPvEGames = input.ReadInt32();
                    break;
                }
                case 8:
                {
                    protobuf.FieldCodec.ReadInto<string>(input, unlockedAllianceBadgeIconIdsMeta, (v) => unlockedAllianceBadgeIconIds.Add(v));
                    break;
                }
                case 9:
                {
                    // Dictionary.Add throws if a bundle's iapId is already in the map, whether it
                    // came from earlier in the stream or was there before the read. A null iapId
                    // also throws.
                    protobuf.FieldCodec.ReadInto<BundleInfoTO>(input, bundlesMeta, (v) => { bundles.Add(v.iapId, v); });
                    break;
                }
                case 10:
                {
                    if (iconInfo == null)
                    {
                        iconInfo = new SpecialIconInfo();
                    }
                    input.ReadMessage(iconInfo);
                    break;
                }
            }
        }
    }
}
