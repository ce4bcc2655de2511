/*
 * Holds a player's battle selection as a protocol-buffer message: several string identifiers, a
 * host and port, a seed, a nested config message, a list of participants and a set of hero decks.
 * The decks are kept in a dictionary keyed by each HeroDeck's deckIndex, and currentDeckIndex
 * picks one of them. GetCurrentDeck and the two helpers after it read the deck through that index.
 * WriteTo and CalculateSize check each field under identical conditions, and ReadFrom rebuilds the
 * deck keys from the deck values.
 */
using Google.Protobuf;
using protobuf;
using snake.game.proto;
using System.Collections.Generic;

namespace snake.game.model
{
    public class PlayerBattleTO : IMessage<PlayerBattleTO>
    {
        /// <summary>
        /// Field numbers 4 and 8 must match the ReadFrom cases that use these descriptors.
        /// </summary>
        public static FieldMeta<HeroDeck> decksMeta = new FieldMeta<HeroDeck>(false, 4, WireFormat.WireType.LengthDelimited, new MessageClassCodec<HeroDeck>(() => new HeroDeck()));
        public static FieldMeta<BattleParticipantTO> lastBattleParticipantsMeta = new FieldMeta<BattleParticipantTO>(false, 8, WireFormat.WireType.LengthDelimited, new MessageClassCodec<BattleParticipantTO>(() => new BattleParticipantTO()));

        public string lastBattleId;
        public string lastBattleTicket;
        public string selectedMapLevelTemplateId;
        /// <summary>
        /// Keyed by each deck's deckIndex. Only the values are serialized, so a key must equal its
        /// value's deckIndex to survive a write and read.
        /// </summary>
        public Dictionary<int, HeroDeck> decks = new Dictionary<int, HeroDeck>();
        /// <summary>
        /// Selects the entry in decks used by GetCurrentDeck; nothing in this class checks that
        /// such a key exists.
        /// </summary>
        public int currentDeckIndex;
        public string battleHost;
        public int battlePort;
        public List<BattleParticipantTO> lastBattleParticipants = new List<BattleParticipantTO>();
        public int battleSeed;
        public ConfigInfo lastBattleConfigInfo;
        public string selectedBattleSlotId;
        public string selectedWorldMapNodeId;

        public PlayerBattleTO()
        {
        }

        /// <summary>
        /// Collections are cloned into new containers. The nested lastBattleConfigInfo is cloned
        /// only when present, so a null config stays null in the copy.
        /// </summary>
        public PlayerBattleTO(PlayerBattleTO other) : this()
        {
            lastBattleId = other.lastBattleId;
            lastBattleTicket = other.lastBattleTicket;
            selectedMapLevelTemplateId = other.selectedMapLevelTemplateId;
            decks = Cloner.Clone(other.decks);
            currentDeckIndex = other.currentDeckIndex;
            battleHost = other.battleHost;
            battlePort = other.battlePort;
            lastBattleParticipants = Cloner.Clone(other.lastBattleParticipants);
            battleSeed = other.battleSeed;
            if (other.lastBattleConfigInfo != null)
            {
                lastBattleConfigInfo = Cloner.Clone(other.lastBattleConfigInfo);
            }
            else
            {
                lastBattleConfigInfo = null;
            }

            selectedBattleSlotId = other.selectedBattleSlotId;
            selectedWorldMapNodeId = other.selectedWorldMapNodeId;
        }

        public static int GetdecksItemKey(HeroDeck item)
        {
            return item.deckIndex;
        }

        public static void SetdecksItemKey(HeroDeck item, int key)
        {
            item.deckIndex = key;
        }

        /// <summary>
        /// Re-keys decks by each value's current deckIndex, for use after SetdecksItemKey. A later
        /// value overwrites an earlier one with the same index. The old value collection is
        /// enumerated while the field already points at the new dictionary.
        /// </summary>
        public void RefreshdecksMap()
        {
            var items = decks.Values;
            decks = new Dictionary<int, HeroDeck>();
            foreach (var item in items)
            {
                decks[item.deckIndex] = item;
            }
        }

        public PlayerBattleTO Clone()
        {
            return new PlayerBattleTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerBattleTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as PlayerBattleTO);
        }

        /// <summary>
        /// Fields are compared in declaration order, and the first mismatch returns false.
        /// Comparator handles the strings, the collections and the nested config.
        /// </summary>
        public bool Equals(PlayerBattleTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!Comparator.Equals(lastBattleId, other.lastBattleId))
            {
                return false;
            }

            if (!Comparator.Equals(lastBattleTicket, other.lastBattleTicket))
            {
                return false;
            }

            if (!Comparator.Equals(selectedMapLevelTemplateId, other.selectedMapLevelTemplateId))
            {
                return false;
            }

            if (!Comparator.Equals(decks, other.decks))
            {
                return false;
            }

            if (currentDeckIndex != other.currentDeckIndex)
            {
                return false;
            }

            if (!Comparator.Equals(battleHost, other.battleHost))
            {
                return false;
            }

            if (battlePort != other.battlePort)
            {
                return false;
            }

            if (!Comparator.Equals(lastBattleParticipants, other.lastBattleParticipants))
            {
                return false;
            }

            if (battleSeed != other.battleSeed)
            {
                return false;
            }

            if (!Comparator.Equals(lastBattleConfigInfo, other.lastBattleConfigInfo))
            {
                return false;
            }

            if (!Comparator.Equals(selectedBattleSlotId, other.selectedBattleSlotId))
            {
                return false;
            }

            if (!Comparator.Equals(selectedWorldMapNodeId, other.selectedWorldMapNodeId))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Strings contribute only when non-empty and ints only when non-zero, so fields at
            // their defaults leave the hash unchanged.
            if (lastBattleId != null && lastBattleId.Length != 0)
            {
                hash ^= lastBattleId.GetHashCode();
            }

            if (lastBattleTicket != null && lastBattleTicket.Length != 0)
            {
                hash ^= lastBattleTicket.GetHashCode();
            }

            if (selectedMapLevelTemplateId != null && selectedMapLevelTemplateId.Length != 0)
            {
                hash ^= selectedMapLevelTemplateId.GetHashCode();
            }

            // decks and lastBattleParticipants hash by content, so equal messages give equal hashes.
            hash ^= Comparator.GetHashCode(decks);

            if (currentDeckIndex != 0)
            {
                hash ^= currentDeckIndex.GetHashCode();
            }

            if (battleHost != null && battleHost.Length != 0)
            {
                hash ^= battleHost.GetHashCode();
            }

            if (battlePort != 0)
            {
                hash ^= battlePort.GetHashCode();
            }

            hash ^= Comparator.GetHashCode(lastBattleParticipants);

            if (battleSeed != 0)
            {
                hash ^= battleSeed.GetHashCode();
            }

            // The nested config contributes its own hash only when it is set.
            if (lastBattleConfigInfo != null)
            {
                hash ^= lastBattleConfigInfo.GetHashCode();
            }

            if (selectedBattleSlotId != null && selectedBattleSlotId.Length != 0)
            {
                hash ^= selectedBattleSlotId.GetHashCode();
            }

            if (selectedWorldMapNodeId != null && selectedWorldMapNodeId.Length != 0)
            {
                hash ^= selectedWorldMapNodeId.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Fields go out in field-number order from 1 to 12. Strings are written when non-null, so
        /// an empty string still costs a tag and a zero length byte; ints are written only when
        /// non-zero.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (lastBattleId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(lastBattleId);
            }

            if (lastBattleTicket != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(lastBattleTicket);
            }

            if (selectedMapLevelTemplateId != null)
            {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(selectedMapLevelTemplateId);
            }

            // Only the deck values are written; ReadFrom recovers each key from deckIndex.
            FieldCodec.WriteTo(output, decksMeta, decks.Values);
            if (currentDeckIndex != 0)
            {
                output.WriteTag(5, WireFormat.WireType.Varint);
                output.WriteInt32(currentDeckIndex);
            }

            if (battleHost != null)
            {
                output.WriteTag(6, WireFormat.WireType.LengthDelimited);
                output.WriteString(battleHost);
            }

            if (battlePort != 0)
            {
                output.WriteTag(7, WireFormat.WireType.Varint);
                output.WriteInt32(battlePort);
            }

            FieldCodec.WriteTo(output, lastBattleParticipantsMeta, lastBattleParticipants);
            // Int32 varints sign-extend negative numbers, so a seed of -1 costs 10 bytes plus a
            // one-byte tag.
            if (battleSeed != 0)
            {
                output.WriteTag(9, WireFormat.WireType.Varint);
                output.WriteInt32(battleSeed);
            }

            // The nested config is written length-prefixed through WriteMessage. When it is null
            // the field is omitted, and a reader leaves it null.
            if (lastBattleConfigInfo != null)
            {
                output.WriteTag(10, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(lastBattleConfigInfo);
            }

            if (selectedBattleSlotId != null)
            {
                output.WriteTag(11, WireFormat.WireType.LengthDelimited);
                output.WriteString(selectedBattleSlotId);
            }

            if (selectedWorldMapNodeId != null)
            {
                output.WriteTag(12, WireFormat.WireType.LengthDelimited);
                output.WriteString(selectedWorldMapNodeId);
            }
        }

        /// <summary>
        /// Must match WriteTo condition for condition. For example, a battlePort of 7777 adds 1 tag
        /// byte plus 2 varint bytes, because 7777 fits in 14 bits, giving 3 bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (lastBattleId != null)
            {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(lastBattleId);
            }

            if (lastBattleTicket != null)
            {
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(lastBattleTicket);
            }

            if (selectedMapLevelTemplateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeStringSize(selectedMapLevelTemplateId);
            }

            size += FieldCodec.CalculateSize(decksMeta, decks.Values);
            if (currentDeckIndex != 0)
            {
                size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeInt32Size(currentDeckIndex);
            }

            if (battleHost != null)
            {
                size += CodedOutputStream.ComputeTagSize(6) + CodedOutputStream.ComputeStringSize(battleHost);
            }

            if (battlePort != 0)
            {
                size += CodedOutputStream.ComputeTagSize(7) + CodedOutputStream.ComputeInt32Size(battlePort);
            }

            size += FieldCodec.CalculateSize(lastBattleParticipantsMeta, lastBattleParticipants);
            if (battleSeed != 0)
            {
                size += CodedOutputStream.ComputeTagSize(9) + CodedOutputStream.ComputeInt32Size(battleSeed);
            }

            if (lastBattleConfigInfo != null)
            {
                // ComputeMessageSize counts the length prefix as well as the nested message's own
                // size.
                size += CodedOutputStream.ComputeTagSize(10) + CodedOutputStream.ComputeMessageSize(lastBattleConfigInfo);
            }

            if (selectedBattleSlotId != null)
            {
                size += CodedOutputStream.ComputeTagSize(11) + CodedOutputStream.ComputeStringSize(selectedBattleSlotId);
            }

            if (selectedWorldMapNodeId != null)
            {
                size += CodedOutputStream.ComputeTagSize(12) + CodedOutputStream.ComputeStringSize(selectedWorldMapNodeId);
            }

            return size;
        }

        /// <summary>
        /// Strings and ints are replaced by other's values even when those are null or zero,
        /// participants are appended, and decks are combined through DictionaryConcat. The config
        /// is merged into the existing object rather than replaced.
        /// </summary>
        public void MergeFrom(PlayerBattleTO other)
        {
            if (other == null)
            {
                return;
            }

            lastBattleId = other.lastBattleId;
            lastBattleTicket = other.lastBattleTicket;
            selectedMapLevelTemplateId = other.selectedMapLevelTemplateId;
            decks = DictionaryConcat.Concat(decks, other.decks);
            currentDeckIndex = other.currentDeckIndex;
            battleHost = other.battleHost;
            battlePort = other.battlePort;
            lastBattleParticipants.AddRange(other.lastBattleParticipants);
            battleSeed = other.battleSeed;
            // A null incoming config leaves the current one untouched, unlike the string fields,
            // which are overwritten with null.
            if (other.lastBattleConfigInfo != null)
            {
                if (lastBattleConfigInfo == null)
                {
                    // An empty config is created first so there is an object to merge into.
                    lastBattleConfigInfo = new ConfigInfo();
                }

                lastBattleConfigInfo.MergeFrom(other.lastBattleConfigInfo);
            }

            selectedBattleSlotId = other.selectedBattleSlotId;
            selectedWorldMapNodeId = other.selectedWorldMapNodeId;
        }

        /// <summary>
        /// Reads until ReadTag returns 0. Field numbers without a case are skipped.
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
                        lastBattleId = input.ReadString();
                        break;
                    case 2:
                        lastBattleTicket = input.ReadString();
                        break;
                    case 3:
                        selectedMapLevelTemplateId = input.ReadString();
                        break;
                    case 4:
                        // Dictionary.Add throws ArgumentException on a deckIndex that is already
                        // present, whether it came from the stream or from contents before the
                        // call.
                        FieldCodec.ReadInto(input, decksMeta, (HeroDeck v) => decks.Add(GetdecksItemKey(v), v));
                        break;
                    case 5:
                        currentDeckIndex = input.ReadInt32();
                        break;
                    case 6:
                        battleHost = input.ReadString();
                        break;
                    case 7:
                        battlePort = input.ReadInt32();
                        break;
                    case 8:
                        FieldCodec.ReadInto(input, lastBattleParticipantsMeta, (BattleParticipantTO v) => lastBattleParticipants.Add(v));
                        break;
                    case 9:
                        battleSeed = input.ReadInt32();
                        break;
                    case 10:
                        // Reads into the existing config object when one is already set, rather
                        // than into a fresh one.
                        if (lastBattleConfigInfo == null)
                        {
                            lastBattleConfigInfo = new ConfigInfo();
                        }

                        input.ReadMessage(lastBattleConfigInfo);
                        break;
                    case 11:
                        selectedBattleSlotId = input.ReadString();
                        break;
                    case 12:
                        selectedWorldMapNodeId = input.ReadString();
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null when no deck is stored under currentDeckIndex, because TryGetValue sets the
        /// out value to default on a miss.
        /// </summary>
        public HeroDeck GetCurrentDeck()
        {
            decks.TryGetValue(currentDeckIndex, out var deck);
            return deck;
        }

        /// <summary>
        /// A missing deck counts as empty, as does a deck with zero heroes. For example, a
        /// currentDeckIndex of 2 with decks holding only indexes 0 and 1 returns true.
        /// </summary>
        public bool IsCurrentPlayerDeckEmpty()
        {
            var deck = GetCurrentDeck();
            if (deck == null)
            {
                return true;
            }

            return deck.heroes.Count == 0;
        }

        /// <summary>
        /// Returns false when no deck exists at currentDeckIndex; otherwise the result is whether
        /// deck.heroes contains the given id.
        /// </summary>
        public bool IsHeroInCurrentDeck(string heroId)
        {
            if (decks.TryGetValue(currentDeckIndex, out var deck))
            {
                return deck.heroes.Contains(heroId);
            }

            return false;
        }
    }
}
