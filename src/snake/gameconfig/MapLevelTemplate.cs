/*
 * Holds one level's configuration and converts it to and from the protobuf wire format by hand.
 * Each repeated field pairs a list with a static FieldMeta that carries its field number, wire
 * type and element codec, and FieldCodec uses that meta in WriteTo, CalculateSize and ReadFrom.
 * Strings, ints and single sub-messages are handled inline in those methods under the same field
 * numbers. WriteTo and CalculateSize use identical presence tests so that a nested write can
 * prefix the correct length. The copy constructor backs Clone and CloneMessage, while MergeFrom
 * and ReadFrom append to lists in place and overwrite scalar fields.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;

namespace snake.gameconfig
{
    /// <summary>
    /// Each field's wire number appears in up to four places: its meta or inline tag, WriteTo,
    /// CalculateSize and the ReadFrom switch. A changed number must be updated in all of them, or
    /// values written by one side will be skipped or misread by the other.
    /// </summary>
    public class MapLevelTemplate : IMessage<MapLevelTemplate>
    {
        /// <summary>
        /// Field 1 on the wire, written only when non-null, so an empty string is still sent.
        /// GetLevelDifficulty also searches this value for substrings.
        /// </summary>
        public string levelId;
        public string mapId;

        /// <summary>
        /// The list is created at construction, so ReadFrom and MergeFrom can append to it without
        /// a null check.
        /// </summary>
        public List<NPCSpawnUnit> npcs = new List<NPCSpawnUnit>();
        /// <summary>
        /// Static and shared by all instances; it carries field number 3 with a length-delimited
        /// wire type, and the codec's factory makes each decoded NPCSpawnUnit.
        /// </summary>
        public static FieldMeta<NPCSpawnUnit> npcsMeta = new FieldMeta<NPCSpawnUnit>(false, 3, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<NPCSpawnUnit>(() => new NPCSpawnUnit()));
        public string npcBehaviourId;
        public string bossBehaviourId;
        /// <summary>
        /// Like every int field here, it is written only when non-zero, so a zero is simply absent
        /// on the wire and decodes as the default 0.
        /// </summary>
        public int npcSpawnIntervalTicks;

        public List<NPCSnakeUnit> bossSnake = new List<NPCSnakeUnit>();
        public static FieldMeta<NPCSnakeUnit> bossSnakeMeta = new FieldMeta<NPCSnakeUnit>(false, 8, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<NPCSnakeUnit>(() => new NPCSnakeUnit()));

        /// <summary>
        /// Polymorphic sub-message: it goes through PolyMessageBuilder with WinConditionFieldReader
        /// rather than being written directly, so the concrete subtype survives a round trip.
        /// </summary>
        public wins.WinCondition winCondition;
        public tutorial.GameTutorialConfig tutorialConfig;
        public int maxNpcSnakes;
        public int npcSnakeLength;

        /// <summary>
        /// Strings are immutable, so copies of this list can share elements without one copy's
        /// changes reaching another.
        /// </summary>
        public List<string> requiredMapTokens = new List<string>();
        /// <summary>
        /// Field 14 uses a string codec instead of a message codec, and each token is its own
        /// length-delimited entry.
        /// </summary>
        public static FieldMeta<string> requiredMapTokensMeta = new FieldMeta<string>(false, 14, Google.Protobuf.WireFormat.WireType.LengthDelimited, new StringMessageCodec());

        public int requiredTrophies;

        /// <summary>
        /// The three PvP reward lists and the PvE list each have their own meta and field number
        /// (18 to 21), so the same Currency type never mixes between them on the wire.
        /// </summary>
        public List<snake.game.model.Currency> rewardsForPvPWin = new List<snake.game.model.Currency>();
        public static FieldMeta<snake.game.model.Currency> rewardsForPvPWinMeta = new FieldMeta<snake.game.model.Currency>(false, 18, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));
        public List<snake.game.model.Currency> rewardsForPvPDraw = new List<snake.game.model.Currency>();
        public static FieldMeta<snake.game.model.Currency> rewardsForPvPDrawMeta = new FieldMeta<snake.game.model.Currency>(false, 19, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));
        public List<snake.game.model.Currency> rewardsForPvPLose = new List<snake.game.model.Currency>();
        public static FieldMeta<snake.game.model.Currency> rewardsForPvPLoseMeta = new FieldMeta<snake.game.model.Currency>(false, 20, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));

        public List<snake.game.model.Currency> oneTimeOnlyRewardsForPvEWin = new List<snake.game.model.Currency>();
        public static FieldMeta<snake.game.model.Currency> oneTimeOnlyRewardsForPvEWinMeta = new FieldMeta<snake.game.model.Currency>(false, 21, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.game.model.Currency>(() => new snake.game.model.Currency()));
        public int amountHeroPiecesWin;
        public int amountHeroPiecesDraw;
        public int amountHeroPiecesLose;
        public int oneTimeOnlyPvEHeroPiecesWin;
        public int maxCoinsThatCanBeCollectedOnLevel;


        /// <summary>
        /// Leaves strings and sub-messages null and ints at 0, while the field initializers give
        /// every list an empty instance.
        /// </summary>
        public MapLevelTemplate()
        {
        }

        /// <summary>
        /// Copies each field from other, which must not be null. Lists and sub-messages go through
        /// Cloner, and value fields and strings are assigned directly.
        /// </summary>
        public MapLevelTemplate(MapLevelTemplate other) : this()
        {
            levelId = other.levelId;
            mapId = other.mapId;
            // The new list comes from Cloner, so adding or removing entries here does not change
            // other.npcs.
            npcs = Cloner.Clone<NPCSpawnUnit>(other.npcs);
            npcBehaviourId = other.npcBehaviourId;
            bossBehaviourId = other.bossBehaviourId;
            npcSpawnIntervalTicks = other.npcSpawnIntervalTicks;
            bossSnake = Cloner.Clone<NPCSnakeUnit>(other.bossSnake);

            // The explicit null branch keeps a missing win condition missing in the copy rather
            // than passing null to Cloner.
            if (other.winCondition != null)
                winCondition = Cloner.Clone<wins.WinCondition>(other.winCondition);
            else
                winCondition = null;

            if (other.tutorialConfig != null)
                tutorialConfig = Cloner.Clone<tutorial.GameTutorialConfig>(other.tutorialConfig);
            else
                tutorialConfig = null;

            maxNpcSnakes = other.maxNpcSnakes;
            npcSnakeLength = other.npcSnakeLength;
            // Uses the immutables variant because the elements are strings, unlike the message
            // lists cloned around it.
            requiredMapTokens = Cloner.CloneImmutables<string>(other.requiredMapTokens);
            requiredTrophies = other.requiredTrophies;
            rewardsForPvPWin = Cloner.Clone<snake.game.model.Currency>(other.rewardsForPvPWin);
            rewardsForPvPDraw = Cloner.Clone<snake.game.model.Currency>(other.rewardsForPvPDraw);
            rewardsForPvPLose = Cloner.Clone<snake.game.model.Currency>(other.rewardsForPvPLose);
            oneTimeOnlyRewardsForPvEWin = Cloner.Clone<snake.game.model.Currency>(other.oneTimeOnlyRewardsForPvEWin);
            amountHeroPiecesWin = other.amountHeroPiecesWin;
            amountHeroPiecesDraw = other.amountHeroPiecesDraw;
            amountHeroPiecesLose = other.amountHeroPiecesLose;
            oneTimeOnlyPvEHeroPiecesWin = other.oneTimeOnlyPvEHeroPiecesWin;
            maxCoinsThatCanBeCollectedOnLevel = other.maxCoinsThatCanBeCollectedOnLevel;
        }

        /// <summary>
        /// Tests the exact runtime type, so a subclass of CollectLoot returns false. winCondition
        /// must be set before this is called, because GetType on null throws.
        /// </summary>
        public bool IsCollectLootMap()
        {
            return winCondition.GetType() == typeof(wins.CollectLoot);
        }
        
        /// <summary>
        /// Same exact-type test as IsCollectLootMap, against KillBosses, with the same need for a
        /// non-null winCondition.
        /// </summary>
        public bool IsBossMap()
        {
            return winCondition.GetType() == typeof(wins.KillBosses);
        }

        /// <summary>
        /// Classifies the level by substrings of levelId checked in a fixed order, so the first
        /// match wins. For example, an id containing both "easy" and "hard" yields "easy". levelId
        /// must not be null.
        /// </summary>
        public string GetLevelDifficulty()
        {
            // Contains is an ordinal, case-sensitive search, so "Easy" does not match and falls
            // through to the later checks.
            if (levelId.Contains("easy"))
            {
                return "easy";
            }
            else if (levelId.Contains("hard"))
            {
                return "hard";
            }
            else if (levelId.Contains("hell"))
            {
                return "hell";
            }
            else
            {
                // Any id containing none of the three markers, including an empty string, ends up
                // here.
                return "NAN";
            }
        }

        /// <summary>
        /// Typed copy through the copy constructor, so lists and sub-messages are copied the same
        /// way as there.
        /// </summary>
        public MapLevelTemplate Clone()
        {
            return new MapLevelTemplate(this);
        }

        /// <summary>
        /// Untyped form of Clone for callers that hold only an object. It builds a new instance in
        /// the same way.
        /// </summary>
        public object CloneMessage()
        {
            return new MapLevelTemplate(this);
        }

        /// <summary>
        /// A non-MapLevelTemplate argument becomes null through the as cast, so the typed overload
        /// returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as MapLevelTemplate);
        }

        /// <summary>
        /// Compares every field in declaration order and stops at the first difference. Lists,
        /// strings and sub-messages go through Comparator.Equals, and ints use !=.
        /// </summary>
        public bool Equals(MapLevelTemplate other)
        {
            if (ReferenceEquals(other, null)) return false;
            // Same-reference shortcut: an instance always equals itself without comparing all
            // fields.
            if (ReferenceEquals(other, this)) return true;
            if (!Comparator.Equals(levelId, other.levelId)) return false;
            if (!Comparator.Equals(mapId, other.mapId)) return false;
            if (!Comparator.Equals(npcs, other.npcs)) return false;
            if (!Comparator.Equals(npcBehaviourId, other.npcBehaviourId)) return false;
            if (!Comparator.Equals(bossBehaviourId, other.bossBehaviourId)) return false;
            if (npcSpawnIntervalTicks != other.npcSpawnIntervalTicks) return false;
            if (!Comparator.Equals(bossSnake, other.bossSnake)) return false;
            if (!Comparator.Equals(winCondition, other.winCondition)) return false;
            if (!Comparator.Equals(tutorialConfig, other.tutorialConfig)) return false;
            if (maxNpcSnakes != other.maxNpcSnakes) return false;
            if (npcSnakeLength != other.npcSnakeLength) return false;
            if (!Comparator.Equals(requiredMapTokens, other.requiredMapTokens)) return false;
            if (requiredTrophies != other.requiredTrophies) return false;
            if (!Comparator.Equals(rewardsForPvPWin, other.rewardsForPvPWin)) return false;
            if (!Comparator.Equals(rewardsForPvPDraw, other.rewardsForPvPDraw)) return false;
            if (!Comparator.Equals(rewardsForPvPLose, other.rewardsForPvPLose)) return false;
            if (!Comparator.Equals(oneTimeOnlyRewardsForPvEWin, other.oneTimeOnlyRewardsForPvEWin)) return false;
            if (amountHeroPiecesWin != other.amountHeroPiecesWin) return false;
            if (amountHeroPiecesDraw != other.amountHeroPiecesDraw) return false;
            if (amountHeroPiecesLose != other.amountHeroPiecesLose) return false;
            if (oneTimeOnlyPvEHeroPiecesWin != other.oneTimeOnlyPvEHeroPiecesWin) return false;
            if (maxCoinsThatCanBeCollectedOnLevel != other.maxCoinsThatCanBeCollectedOnLevel) return false;
            return true;
        }

        /// <summary>
        /// Combines field hashes with XOR, which is order-independent. For example, maxNpcSnakes 3
        /// with npcSnakeLength 5 hashes the same as 5 with 3, a collision Equals still tells apart.
        /// Two int fields with the same value cancel, because 7 ^ 7 is 0.
        /// </summary>
        public override int GetHashCode()
        {
            // Starting at 1 rather than 0 means an instance with every test skipped still hashes
            // to 1 plus the list contributions.
            var hash = 1;

            // Null and empty strings both add nothing here, so they give the same hash. That is
            // allowed, because equal objects still hash alike.
            if (levelId != null && levelId.Length != 0)
                hash ^= levelId.GetHashCode();
            if (mapId != null && mapId.Length != 0)
                hash ^= mapId.GetHashCode();
            // This hashes the list contents in order, matching Equals.
            hash ^= Comparator.GetHashCode(npcs);
            if (npcBehaviourId != null && npcBehaviourId.Length != 0)
                hash ^= npcBehaviourId.GetHashCode();
            if (bossBehaviourId != null && bossBehaviourId.Length != 0)
                hash ^= bossBehaviourId.GetHashCode();
            // Int32.GetHashCode returns the value itself, so an interval of 4 flips the bits of 4.
            // Skipping zero changes nothing, since XOR with 0 leaves hash as it is.
            if (npcSpawnIntervalTicks != 0)
                hash ^= npcSpawnIntervalTicks.GetHashCode();
            hash ^= Comparator.GetHashCode(bossSnake);
            // Sub-messages use their own GetHashCode, so their contents count, not their identity.
            if (winCondition != null)
                hash ^= winCondition.GetHashCode();
            if (tutorialConfig != null)
                hash ^= tutorialConfig.GetHashCode();
            if (maxNpcSnakes != 0)
                hash ^= maxNpcSnakes.GetHashCode();
            if (npcSnakeLength != 0)
                hash ^= npcSnakeLength.GetHashCode();
            hash ^= Comparator.GetHashCode(requiredMapTokens);
            if (requiredTrophies != 0)
                hash ^= requiredTrophies.GetHashCode();
            hash ^= Comparator.GetHashCode(rewardsForPvPWin);
            hash ^= Comparator.GetHashCode(rewardsForPvPDraw);
            hash ^= Comparator.GetHashCode(rewardsForPvPLose);
            hash ^= Comparator.GetHashCode(oneTimeOnlyRewardsForPvEWin);
            if (amountHeroPiecesWin != 0)
                hash ^= amountHeroPiecesWin.GetHashCode();
            if (amountHeroPiecesDraw != 0)
                hash ^= amountHeroPiecesDraw.GetHashCode();
            if (amountHeroPiecesLose != 0)
                hash ^= amountHeroPiecesLose.GetHashCode();
            if (oneTimeOnlyPvEHeroPiecesWin != 0)
                hash ^= oneTimeOnlyPvEHeroPiecesWin.GetHashCode();
            if (maxCoinsThatCanBeCollectedOnLevel != 0)
                hash ^= maxCoinsThatCanBeCollectedOnLevel.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes present fields in ascending field-number order, using the same conditions as
        /// CalculateSize. Strings count as present when non-null, ints when non-zero, sub-messages
        /// when non-null, and repeated fields are left to FieldCodec and their meta.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            // A non-null but empty string is still written as tag 1 with length 0. It reads back
            // as "", not null.
            if (levelId != null)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(levelId);
            }

            if (mapId != null)
            {
                output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(mapId);
            }
            // FieldCodec writes the list with tag 3 from npcsMeta, so the number is not repeated
            // in this method.
            FieldCodec.WriteTo<NPCSpawnUnit>(output, npcsMeta, npcs);

            if (npcBehaviourId != null)
            {
                output.WriteTag(5, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(npcBehaviourId);
            }

            if (bossBehaviourId != null)
            {
                output.WriteTag(6, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(bossBehaviourId);
            }

            // Varint encoding: 4 becomes the tag byte plus one value byte. A negative int32 takes
            // ten bytes on the wire.
            if (npcSpawnIntervalTicks != 0)
            {
                output.WriteTag(7, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(npcSpawnIntervalTicks);
            }
            FieldCodec.WriteTo<NPCSnakeUnit>(output, bossSnakeMeta, bossSnake);

            if (winCondition != null)
            {
                output.WriteTag(9, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                // The builder wraps the win condition together with its field reader, so the
                // concrete subtype is encoded inside the field 9 payload. ReadFrom must use the
                // same reader to decode it.
                output.WriteMessage(new PolyMessageBuilder<wins.WinCondition>(winCondition, wins.WinConditionFieldReader.instance));
            }

            if (tutorialConfig != null)
            {
                output.WriteTag(10, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(tutorialConfig);
            }

            if (maxNpcSnakes != 0)
            {
                output.WriteTag(11, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(maxNpcSnakes);
            }

            if (npcSnakeLength != 0)
            {
                output.WriteTag(12, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(npcSnakeLength);
            }
            // Each token is written as its own field 14 entry through the string codec in the
            // meta.
            FieldCodec.WriteTo<string>(output, requiredMapTokensMeta, requiredMapTokens);

            if (requiredTrophies != 0)
            {
                output.WriteTag(15, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(requiredTrophies);
            }
            // These four lists are written in field order 18 to 21. An empty list adds nothing,
            // which matches CalculateSize.
            FieldCodec.WriteTo<snake.game.model.Currency>(output, rewardsForPvPWinMeta, rewardsForPvPWin);
            FieldCodec.WriteTo<snake.game.model.Currency>(output, rewardsForPvPDrawMeta, rewardsForPvPDraw);
            FieldCodec.WriteTo<snake.game.model.Currency>(output, rewardsForPvPLoseMeta, rewardsForPvPLose);
            FieldCodec.WriteTo<snake.game.model.Currency>(output, oneTimeOnlyRewardsForPvEWinMeta, oneTimeOnlyRewardsForPvEWin);
            if (amountHeroPiecesWin != 0)
            {
                output.WriteTag(22, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(amountHeroPiecesWin);
            }

            if (amountHeroPiecesDraw != 0)
            {
                output.WriteTag(23, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(amountHeroPiecesDraw);
            }

            if (amountHeroPiecesLose != 0)
            {
                output.WriteTag(24, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(amountHeroPiecesLose);
            }

            if (oneTimeOnlyPvEHeroPiecesWin != 0)
            {
                output.WriteTag(25, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(oneTimeOnlyPvEHeroPiecesWin);
            }

            if (maxCoinsThatCanBeCollectedOnLevel != 0)
            {
                output.WriteTag(26, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(maxCoinsThatCanBeCollectedOnLevel);
            }
        }

        /// <summary>
        /// Returns the exact byte count WriteTo would produce. Google.Protobuf calls it to write
        /// the length prefix of a nested message, so any presence test changed in WriteTo must
        /// change here too, or the prefix and payload will disagree.
        /// </summary>
        public int CalculateSize()
        {
            var size = 0;

            // Tag size plus string size, where the string size includes its own length prefix. For
            // example, "ab" costs 1 for the tag and 3 for the string.
            if (levelId != null)
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(levelId);
            if (mapId != null)
                size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(mapId);
            size += FieldCodec.CalculateSize(npcsMeta, npcs);
            if (npcBehaviourId != null)
                size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeStringSize(npcBehaviourId);
            if (bossBehaviourId != null)
                size += CodedOutputStream.ComputeTagSize(6) + CodedOutputStream.ComputeStringSize(bossBehaviourId);
            if (npcSpawnIntervalTicks != 0)
                size += CodedOutputStream.ComputeTagSize(7) + CodedOutputStream.ComputeInt32Size(npcSpawnIntervalTicks);
            size += FieldCodec.CalculateSize(bossSnakeMeta, bossSnake);
            // Builds a second PolyMessageBuilder just for sizing. It must wrap the same reader as
            // WriteTo so the counted bytes match the written ones.
            if (winCondition != null)
                size += CodedOutputStream.ComputeTagSize(9) + CodedOutputStream
                            .ComputeMessageSize(new PolyMessageBuilder<wins.WinCondition>(winCondition, wins.WinConditionFieldReader.instance));
            if (tutorialConfig != null)
                size += CodedOutputStream.ComputeTagSize(10) + CodedOutputStream.ComputeMessageSize(tutorialConfig);
            if (maxNpcSnakes != 0)
                size += CodedOutputStream.ComputeTagSize(11) + CodedOutputStream.ComputeInt32Size(maxNpcSnakes);
            if (npcSnakeLength != 0)
                size += CodedOutputStream.ComputeTagSize(12) + CodedOutputStream.ComputeInt32Size(npcSnakeLength);
            // Sized through the same meta WriteTo uses, so both agree on each token's tag and
            // length.
            size += FieldCodec.CalculateSize<string>(requiredMapTokensMeta, requiredMapTokens);
            if (requiredTrophies != 0)
                size += CodedOutputStream.ComputeTagSize(15) + CodedOutputStream.ComputeInt32Size(requiredTrophies);
            size += FieldCodec.CalculateSize(rewardsForPvPWinMeta, rewardsForPvPWin);
            size += FieldCodec.CalculateSize(rewardsForPvPDrawMeta, rewardsForPvPDraw);
            size += FieldCodec.CalculateSize(rewardsForPvPLoseMeta, rewardsForPvPLose);
            size += FieldCodec.CalculateSize(oneTimeOnlyRewardsForPvEWinMeta, oneTimeOnlyRewardsForPvEWin);
            if (amountHeroPiecesWin != 0)
                size += CodedOutputStream.ComputeTagSize(22) + CodedOutputStream.ComputeInt32Size(amountHeroPiecesWin);
            if (amountHeroPiecesDraw != 0)
                size += CodedOutputStream.ComputeTagSize(23) + CodedOutputStream.ComputeInt32Size(amountHeroPiecesDraw);
            if (amountHeroPiecesLose != 0)
                size += CodedOutputStream.ComputeTagSize(24) + CodedOutputStream.ComputeInt32Size(amountHeroPiecesLose);
            if (oneTimeOnlyPvEHeroPiecesWin != 0)
                size += CodedOutputStream.ComputeTagSize(25) + CodedOutputStream.ComputeInt32Size(oneTimeOnlyPvEHeroPiecesWin);
            if (maxCoinsThatCanBeCollectedOnLevel != 0)
                size += CodedOutputStream.ComputeTagSize(26) + CodedOutputStream.ComputeInt32Size(maxCoinsThatCanBeCollectedOnLevel);
            return size;
        }

        /// <summary>
        /// Merging an instance with other: a null other is a no-op. Scalars and strings are
        /// overwritten even when other's value is 0 or null, lists are appended, winCondition is
        /// replaced by a copy, and tutorialConfig is merged recursively.
        /// </summary>
        public void MergeFrom(MapLevelTemplate other)
        {
            if (other == null)
                return;
            // Unlike the usual protobuf merge, a null levelId in other clears this one.
            levelId = other.levelId;
            mapId = other.mapId;
            // AddRange appends the same element references, so the merged list shares NPCSpawnUnit
            // objects with other. Duplicates are kept, not removed.
            npcs.AddRange(other.npcs);
            npcBehaviourId = other.npcBehaviourId;
            bossBehaviourId = other.bossBehaviourId;
            npcSpawnIntervalTicks = other.npcSpawnIntervalTicks;

            bossSnake.AddRange(other.bossSnake);
            // Replaced rather than merged, and only when other has one. A null there keeps the
            // current win condition.
            if (other.winCondition != null)
                winCondition = Cloner.Clone<wins.WinCondition>(other.winCondition);

            // The config is created on demand so its fields can be merged into it, and fields
            // already set here stay unless other overwrites them.
            if (other.tutorialConfig != null)
            {
                if (tutorialConfig == null)
                {
                    tutorialConfig = new tutorial.GameTutorialConfig();
                }

                tutorialConfig.MergeFrom(other.tutorialConfig);
            }

            // Overwritten unconditionally: merging an other with maxNpcSnakes 0 into one with 5
            // leaves 0.
            maxNpcSnakes = other.maxNpcSnakes;
            npcSnakeLength = other.npcSnakeLength;

            requiredMapTokens.AddRange(other.requiredMapTokens);
            requiredTrophies = other.requiredTrophies;

            rewardsForPvPWin.AddRange(other.rewardsForPvPWin);
            rewardsForPvPDraw.AddRange(other.rewardsForPvPDraw);
            rewardsForPvPLose.AddRange(other.rewardsForPvPLose);
            oneTimeOnlyRewardsForPvEWin.AddRange(other.oneTimeOnlyRewardsForPvEWin);
            amountHeroPiecesWin = other.amountHeroPiecesWin;
            amountHeroPiecesDraw = other.amountHeroPiecesDraw;
            amountHeroPiecesLose = other.amountHeroPiecesLose;
            oneTimeOnlyPvEHeroPiecesWin = other.oneTimeOnlyPvEHeroPiecesWin;
            maxCoinsThatCanBeCollectedOnLevel = other.maxCoinsThatCanBeCollectedOnLevel;
        }

        /// <summary>
        /// Decodes fields until ReadTag returns 0, which marks the end of the input or of the
        /// current message limit. Repeated fields append to the existing lists, so reading into a
        /// non-empty instance adds to it. A scalar seen twice keeps the last value.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // The switch uses only the field number from the tag and ignores its wire type.
            while ((tag = input.ReadTag()) != 0U)
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    // Unknown numbers, including 4, 13, 16 and 17 which have no case here, are
                    // skipped whole, so newer data with extra fields still loads.
                    default:
                        input.SkipLastField();
                        continue;
                    // A string case replaces any earlier value, so a later duplicate of field 1
                    // wins.
                    case 1:
                        levelId = input.ReadString();
                        continue;
                    case 2:
                        mapId = input.ReadString();
                        continue;
                    case 3:
                        // The meta's codec decodes one element per call, and the callback appends
                        // it. Because of that, entries split across several tag occurrences all
                        // end up in npcs.
                        FieldCodec.ReadInto(input, npcsMeta, v => { npcs.Add(v); });
                        continue;
                    case 5:
                        npcBehaviourId = input.ReadString();
                        continue;
                    case 6:
                        bossBehaviourId = input.ReadString();
                        continue;
                    case 7:
                        npcSpawnIntervalTicks = input.ReadInt32();
                        continue;
                    case 8:
                        FieldCodec.ReadInto(input, bossSnakeMeta, v => { bossSnake.Add(v); });
                        continue;
                    case 9:
                        // A fresh builder with the same field reader as WriteTo. The decoded
                        // subtype fully replaces any earlier winCondition instead of merging into
                        // it.
                        var b = new PolyMessageBuilder<wins.WinCondition>(wins.WinConditionFieldReader.instance);
                        input.ReadMessage(b);
                        winCondition = b.GetMessage();
                        continue;
                    case 10:
                        // An existing config is reused, so ReadMessage merges into it, and a
                        // second field 10 adds to the first rather than replacing it.
                        if (tutorialConfig == null)
                        {
                            tutorialConfig = new tutorial.GameTutorialConfig();
                        }

                        input.ReadMessage(tutorialConfig);
                        continue;
                    case 11:
                        maxNpcSnakes = input.ReadInt32();
                        continue;
                    case 12:
                        npcSnakeLength = input.ReadInt32();
                        continue;
                    case 14:
                        FieldCodec.ReadInto(input, requiredMapTokensMeta, v => { requiredMapTokens.Add(v); });
                        continue;
                    case 15:
                        requiredTrophies = input.ReadInt32();
                        continue;
                    case 18:
                        FieldCodec.ReadInto(input, rewardsForPvPWinMeta, v => { rewardsForPvPWin.Add(v); });
                        continue;
                    case 19:
                        FieldCodec.ReadInto(input, rewardsForPvPDrawMeta, v => { rewardsForPvPDraw.Add(v); });
                        continue;
                    case 20:
                        FieldCodec.ReadInto(input, rewardsForPvPLoseMeta, v => { rewardsForPvPLose.Add(v); });
                        continue;
                    case 21:
                        FieldCodec.ReadInto(input, oneTimeOnlyRewardsForPvEWinMeta, v => { oneTimeOnlyRewardsForPvEWin.Add(v); });
                        continue;
                    case 22:
                        amountHeroPiecesWin = input.ReadInt32();
                        continue;
                    case 23:
                        amountHeroPiecesDraw = input.ReadInt32();
                        continue;
                    case 24:
                        amountHeroPiecesLose = input.ReadInt32();
                        continue;
                    case 25:
                        oneTimeOnlyPvEHeroPiecesWin = input.ReadInt32();
                        continue;
                    // Last known field number. A new field needs a case here as well as entries in
                    // WriteTo, CalculateSize, Equals, GetHashCode, MergeFrom and the copy
                    // constructor.
                    case 26:
                        maxCoinsThatCanBeCollectedOnLevel = input.ReadInt32();
                        continue;
                }
        }
    }
}
