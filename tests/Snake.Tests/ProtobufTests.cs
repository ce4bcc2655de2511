/*
 * Round-trips protobuf messages through MessageWriter and MessageReader. Nested messages, maps,
 * repeated fields, negative ints, floats and enums come back equal, also when one message travels
 * as the bytes body of an RpcRequest. Hand-written bytes with unknown fields of every wire type
 * are skipped while the known fields around them are read. A truncated message is rejected with
 * InvalidProtocolBufferException.
 */
using System.IO;
using Google.Protobuf;
using protobuf;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using Xunit;

namespace Snake.Tests
{
    public class ProtobufTests
    {
        /// <summary>
        /// Builds a battle that covers nested messages, a deck map with keys 0 and 1, repeated
        /// heroes and participants, a spell map, and negative ints.
        /// </summary>
        private static PlayerBattleTO NewPlayerBattle()
        {
            var battle = new PlayerBattleTO
            {
                lastBattleId = "battle-1",
                currentDeckIndex = 1,
                battleSeed = -123456,
                lastBattleConfigInfo = new ConfigInfo { version = "v7", urlToDownload = "http://127.0.0.1/config" },
            };
            var deck = new HeroDeck { deckIndex = 1 };
            deck.heroes.Add("knight");
            deck.heroes.Add("archer");
            battle.decks[1] = deck;
            battle.decks[0] = new HeroDeck { deckIndex = 0 };
            var hero = new PlayerHeroTO { heroTemplateId = "knight", level = 3 };
            hero.unlockedSkinIds.Add("gold");
            hero.unlockedSpells["fire"] = new PlayerHeroSpellTO { spellTemplateId = "fire", spellLevel = 2 };
            var participant = new BattleParticipantTO
            {
                playerId = "p1",
                teamId = -1,
                playerInfo = new PlayerInfoTO { name = "Ann", trophyCount = -5 },
            };
            participant.heroes.Add(hero);
            battle.lastBattleParticipants.Add(participant);
            return battle;
        }

        [Fact]
        public void MessagesComeBackEqualFromTheirBytes()
        {
            // A player battle (nested messages, a map keyed by deckIndex, repeated fields, negative
            // ints) travels as the bytes body of an RPC envelope, as requests do.
            PlayerBattleTO battle = NewPlayerBattle();
            // The battle's bytes become the body of an RPC envelope with a negative timestamp, so
            // the test decodes in two stages.
            var request = new RpcRequest { id = 7, timestamp = -1L, requestType = 3, requestBody = MessageWriter.ToBytes(battle) };

            RpcRequest requestBack = MessageReader.MergeFrom(new RpcRequest(), MessageWriter.ToBytes(request));
            PlayerBattleTO battleBack = MessageReader.MergeFrom(new PlayerBattleTO(), requestBack.requestBody);

            Assert.Equal(request, requestBack);
            Assert.Equal(battle, battleBack);
            // Equal messages must also give equal hash codes.
            Assert.Equal(battle.GetHashCode(), battleBack.GetHashCode());
            Assert.Equal("archer", battleBack.decks[1].heroes[1]);
            Assert.Equal(2, battleBack.lastBattleParticipants[0].heroes[0].unlockedSpells["fire"].spellLevel);

            // Floats and enums.
            var template = new HeroTemplate
            {
                id = "tank",
                heroClass = HeroClass.TANK,
                attackType = AttackType.HEAL_ALL,
                scaleFactor = 1.25f,
                boundingRadius = -40L,
            };
            template.spellsTemplateId.Add("fire");
            // This uses the stream overload of MergeFrom rather than the byte-array one.
            HeroTemplate templateBack = MessageReader.MergeFrom(new HeroTemplate(), new MemoryStream(MessageWriter.ToBytes(template)));
            Assert.True(Comparator.Equals(template, templateBack));
            Assert.Equal(1.25f, templateBack.scaleFactor);
        }

        [Fact]
        public void UnknownFieldsOfEveryWireTypeAreSkipped()
        {
            // A config info from a newer peer, with fields this build does not know, embedded in a
            // player battle and followed by a known field.
            var inner = new MemoryStream();
            var output = new CodedOutputStream(inner);
            // Field 1 is the version and field 2 the URL; fields 20 to 24 are unknown, one of each
            // wire type: varint, 64-bit, length-delimited, 32-bit and a group.
            output.WriteTag(1, WireFormat.WireType.LengthDelimited);
            output.WriteString("v8");
            output.WriteTag(20, WireFormat.WireType.Varint);
            output.WriteInt32(-2);
            output.WriteTag(21, WireFormat.WireType.Fixed64);
            output.WriteDouble(2.5);
            output.WriteTag(22, WireFormat.WireType.LengthDelimited);
            output.WriteBytes(new byte[] { 8, 1, 16, 2 });
            output.WriteTag(23, WireFormat.WireType.Fixed32);
            output.WriteFloat(0.5f);
            // The group holds a nested field and must be skipped up to its matching end tag.
            output.WriteTag(24, WireFormat.WireType.StartGroup);
            output.WriteTag(1, WireFormat.WireType.Varint);
            output.WriteInt32(5);
            output.WriteTag(24, WireFormat.WireType.EndGroup);
            output.WriteTag(2, WireFormat.WireType.LengthDelimited);
            output.WriteString("url");
            output.Flush();

            var outer = new MemoryStream();
            output = new CodedOutputStream(outer);
            // Field 10 carries the config info as a length-delimited sub-message, and field 9
            // after it is the battle seed.
            output.WriteTag(10, WireFormat.WireType.LengthDelimited);
            output.WriteBytes(inner.ToArray());
            output.WriteTag(9, WireFormat.WireType.Varint);
            output.WriteInt32(-7);
            output.Flush();

            PlayerBattleTO battle = MessageReader.MergeFrom(new PlayerBattleTO(), outer.ToArray());

            // Only the known fields of the inner message survive, and the field after it is still
            // read.
            Assert.Equal(new ConfigInfo { version = "v8", urlToDownload = "url" }, battle.lastBattleConfigInfo);
            Assert.Equal(-7, battle.battleSeed);
        }

        [Fact]
        public void TruncatedNestedMessageIsRejected()
        {
            byte[] bytes = MessageWriter.ToBytes(NewPlayerBattle());
            // Dropping the last 3 bytes leaves the message ending partway, which the reader must
            // reject with InvalidProtocolBufferException rather than return a partial battle.
            byte[] cut = new byte[bytes.Length - 3];
            System.Array.Copy(bytes, cut, cut.Length);

            Assert.Throws<InvalidProtocolBufferException>(() => MessageReader.MergeFrom(new PlayerBattleTO(), cut));
        }
    }
}
