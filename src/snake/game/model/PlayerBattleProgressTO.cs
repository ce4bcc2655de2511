/*
 * Holds a player's battle progress as a protocol-buffer message and converts it to and from the
 * wire format by hand. Two of its collections are dictionaries keyed by a field stored inside each
 * value. The wire form carries only the values, and ReadFrom rebuilds the keys from them; the
 * Refresh methods do the same in memory after a key field changes. WriteTo and CalculateSize walk
 * the same fields under the same conditions, so a field added to one must be added to the other or
 * the precomputed size will not match the written bytes.
 */
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.model.tutorial;
using System.Collections.Generic;

namespace snake.game.model
{
    public class PlayerBattleProgressTO : IMessage<PlayerBattleProgressTO>
    {
        /// <summary>
        /// These field descriptors are shared by all instances; their field numbers 1, 2 and 6 must
        /// match the cases ReadFrom switches on.
        /// </summary>
        public static FieldMeta<string> mapTokensMeta = new FieldMeta<string>(false, 1, WireFormat.WireType.LengthDelimited, new StringMessageCodec());
        public static FieldMeta<BattleModeProgressTO> battleModeProgressMeta = new FieldMeta<BattleModeProgressTO>(false, 2, WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattleModeProgressTO>(() => new BattleModeProgressTO()));
        public static FieldMeta<BattleSlotTO> battleSlotsMeta = new FieldMeta<BattleSlotTO>(false, 6, WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattleSlotTO>(() => new BattleSlotTO()));

        public List<string> mapTokens = new List<string>();
        /// <summary>
        /// Keyed by each value's battleMode. Only the values go on the wire, so a key that differs
        /// from its value's battleMode is lost on a write and read.
        /// </summary>
        public Dictionary<BattleModeType, BattleModeProgressTO> battleModeProgress = new Dictionary<BattleModeType, BattleModeProgressTO>();
        public TutorialStage lastCompletedTutorialStage;
        public int totalTrophyScore;
        /// <summary>
        /// Keyed by each value's battleSlotId in the same way as battleModeProgress.
        /// </summary>
        public Dictionary<string, BattleSlotTO> battleSlots = new Dictionary<string, BattleSlotTO>();
        public string currentLeague;

        public PlayerBattleProgressTO()
        {
        }

        /// <summary>
        /// Collections go through Cloner so the copy gets its own containers; the enum, int and
        /// string fields are assigned directly.
        /// </summary>
        public PlayerBattleProgressTO(PlayerBattleProgressTO other) : this()
        {
            mapTokens = Cloner.CloneImmutables(other.mapTokens);
            battleModeProgress = Cloner.Clone(other.battleModeProgress);
            lastCompletedTutorialStage = other.lastCompletedTutorialStage;
            totalTrophyScore = other.totalTrophyScore;
            battleSlots = Cloner.Clone(other.battleSlots);
            currentLeague = other.currentLeague;
        }

        public static BattleModeType GetbattleModeProgressItemKey(BattleModeProgressTO item)
        {
            return item.battleMode;
        }

        public static void SetbattleModeProgressItemKey(BattleModeProgressTO item, BattleModeType key)
        {
            item.battleMode = key;
        }

        /// <summary>
        /// Rebuilds the dictionary from each value's current battleMode, for use after
        /// SetbattleModeProgressItemKey changes a key. When two values now share a key, the one
        /// enumerated later wins, because the indexer overwrites rather than throwing.
        /// </summary>
        public void RefreshbattleModeProgressMap()
        {
            // This holds the old dictionary's value collection. The field is then pointed at a new
            // dictionary, so the loop reads from the old one without modifying it while
            // enumerating.
            var items = battleModeProgress.Values;
            battleModeProgress = new Dictionary<BattleModeType, BattleModeProgressTO>();
            foreach (var item in items)
            {
                battleModeProgress[item.battleMode] = item;
            }
        }

        public static string GetbattleSlotsItemKey(BattleSlotTO item)
        {
            return item.battleSlotId;
        }

        public static void SetbattleSlotsItemKey(BattleSlotTO item, string key)
        {
            item.battleSlotId = key;
        }

        /// <summary>
        /// Does the same rebuild for battleSlots, keyed by battleSlotId, with the same
        /// last-one-wins rule on shared keys.
        /// </summary>
        public void RefreshbattleSlotsMap()
        {
            var items = battleSlots.Values;
            battleSlots = new Dictionary<string, BattleSlotTO>();
            foreach (var item in items)
            {
                battleSlots[item.battleSlotId] = item;
            }
        }

        public PlayerBattleProgressTO Clone()
        {
            return new PlayerBattleProgressTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerBattleProgressTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as PlayerBattleProgressTO);
        }

        public bool Equals(PlayerBattleProgressTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!Comparator.Equals(mapTokens, other.mapTokens))
            {
                return false;
            }

            if (!Comparator.Equals(battleModeProgress, other.battleModeProgress))
            {
                return false;
            }

            if (lastCompletedTutorialStage != other.lastCompletedTutorialStage)
            {
                return false;
            }

            if (totalTrophyScore != other.totalTrophyScore)
            {
                return false;
            }

            if (!Comparator.Equals(battleSlots, other.battleSlots))
            {
                return false;
            }

            if (!Comparator.Equals(currentLeague, other.currentLeague))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines field hashes with XOR starting from 1. Scalar fields at their default of None
        /// or 0 are skipped, so they leave the hash unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= Comparator.GetHashCode(mapTokens);
            hash ^= Comparator.GetHashCode(battleModeProgress);
            if (lastCompletedTutorialStage != TutorialStage.None)
            {
                hash ^= lastCompletedTutorialStage.GetHashCode();
            }

            if (totalTrophyScore != 0)
            {
                hash ^= totalTrophyScore.GetHashCode();
            }

            hash ^= Comparator.GetHashCode(battleSlots);
            // A null and an empty league both leave the hash unchanged.
            if (currentLeague != null && currentLeague.Length != 0)
            {
                hash ^= currentLeague.GetHashCode();
            }

            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            FieldCodec.WriteTo(output, mapTokensMeta, mapTokens);
            // Only the dictionary values are written; the keys are recovered from each value on
            // read.
            FieldCodec.WriteTo(output, battleModeProgressMeta, battleModeProgress.Values);
            // Default values are not written, so a reader leaves them at default. For example, a
            // totalTrophyScore of 0 produces no bytes and reads back as 0.
            if (lastCompletedTutorialStage != TutorialStage.None)
            {
                output.WriteTag(3, WireFormat.WireType.Varint);
                output.WriteEnum((int)lastCompletedTutorialStage);
            }

            if (totalTrophyScore != 0)
            {
                output.WriteTag(5, WireFormat.WireType.Varint);
                output.WriteInt32(totalTrophyScore);
            }

            FieldCodec.WriteTo(output, battleSlotsMeta, battleSlots.Values);
            // This checks only for null, so an empty league is still written as tag 11 plus a zero
            // length byte, two bytes in all.
            if (currentLeague != null)
            {
                output.WriteTag(11, WireFormat.WireType.LengthDelimited);
                output.WriteString(currentLeague);
            }
        }

        /// <summary>
        /// Must mirror WriteTo condition for condition. For example, a totalTrophyScore of 250 adds
        /// 1 tag byte for field 5 plus 2 varint bytes, because 250 needs more than 7 bits, giving 3
        /// bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            size += FieldCodec.CalculateSize(mapTokensMeta, mapTokens);
            size += FieldCodec.CalculateSize(battleModeProgressMeta, battleModeProgress.Values);
            if (lastCompletedTutorialStage != TutorialStage.None)
            {
                size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeEnumSize((int)lastCompletedTutorialStage);
            }

            if (totalTrophyScore != 0)
            {
                size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeInt32Size(totalTrophyScore);
            }

            size += FieldCodec.CalculateSize(battleSlotsMeta, battleSlots.Values);
            if (currentLeague != null)
            {
                size += CodedOutputStream.ComputeTagSize(11) + CodedOutputStream.ComputeStringSize(currentLeague);
            }

            return size;
        }

        /// <summary>
        /// The tokens list is appended to and the dictionaries are combined through
        /// DictionaryConcat. Every scalar and the league are replaced by other's value even when
        /// that value is None, 0 or null, so merging a default instance clears them.
        /// </summary>
        public void MergeFrom(PlayerBattleProgressTO other)
        {
            if (other == null)
            {
                return;
            }

            mapTokens.AddRange(other.mapTokens);
            battleModeProgress = DictionaryConcat.Concat(battleModeProgress, other.battleModeProgress);
            lastCompletedTutorialStage = other.lastCompletedTutorialStage;
            totalTrophyScore = other.totalTrophyScore;
            battleSlots = DictionaryConcat.Concat(battleSlots, other.battleSlots);
            currentLeague = other.currentLeague;
        }

        /// <summary>
        /// Reads tag by tag until ReadTag returns 0 at the end of input. Field numbers without a
        /// case, including 4 and 7 to 10, are skipped with SkipLastField.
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
                        FieldCodec.ReadInto(input, mapTokensMeta, (string v) => mapTokens.Add(v));
                        break;
                    case 2:
                        // Dictionary.Add throws ArgumentException when two incoming entries share
                        // a battleMode. It also throws when the key is already present from
                        // earlier contents, since the dictionary is not cleared before reading.
                        FieldCodec.ReadInto(input, battleModeProgressMeta, (BattleModeProgressTO v) => battleModeProgress.Add(GetbattleModeProgressItemKey(v), v));
                        break;
                    case 3:
                        // The number read is cast to the enum without a range check, so unknown
                        // values are kept as they are.
                        lastCompletedTutorialStage = (TutorialStage)input.ReadEnum();
                        break;
                    case 5:
                        totalTrophyScore = input.ReadInt32();
                        break;
                    case 6:
                        // The same duplicate-key rule as field 2 applies here, keyed by
                        // battleSlotId.
                        FieldCodec.ReadInto(input, battleSlotsMeta, (BattleSlotTO v) => battleSlots.Add(GetbattleSlotsItemKey(v), v));
                        break;
                    case 11:
                        currentLeague = input.ReadString();
                        break;
                }
            }
        }
    }
}
