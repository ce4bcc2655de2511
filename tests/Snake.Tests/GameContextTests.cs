using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // The game's context and the small services it hands out (GlobalContext itself waits on the model, the root UI and the
    // battle context to compile).
    [Collection("PlayerLoop")]
    public class GameContextTests
    {
        private class RecordingContext : GameContext
        {
            public readonly List<string> steps = new List<string>();
            public GameContext parent;

            protected override void Bind(GameContext parent)
            {
                this.parent = parent;
                steps.Add("bind");
            }
        }

        [Fact]
        public void CreateRunsThePreBindingBeforeTheContextBindsItsServices()
        {
            PlayerLoop.Reset();
            var parent = GameContext.Create<RecordingContext>("GlobalContext", null, null);

            var child = GameContext.Create<RecordingContext>("BattleContext", parent, c => c.steps.Add("pre"));

            Assert.Equal(new[] { "pre", "bind" }, child.steps);
            Assert.Same(parent, child.parent);
            Assert.Equal("BattleContext", child.gameObject.name);
            Assert.NotSame(parent.gameObject, child.gameObject);
        }

        [Fact]
        public void OfflineLobbyNoticeIsTheLocalPlayersDeckInAFreshBattle()
        {
            var player = new PlayerTO { playerId = "p1", coreInfo = new PlayerBasicTO(), heroes = new PlayerHeroesTO(), battle = new PlayerBattleTO() };
            player.heroes.unlockedHeroes["archer"] = new PlayerHeroTO { heroTemplateId = "archer" };
            var deck = new HeroDeck();
            deck.heroes.Add("archer");
            player.battle.decks[0] = deck;
            var service = new FindBattleDialogViewService();

            var ready = service.CreateBattleWaitingNotificationOffline(player, true);
            var waiting = service.CreateBattleWaitingNotificationOffline(player, false);

            Assert.True(ready.ready);
            Assert.False(waiting.ready);
            Assert.NotEqual(ready.battleId, waiting.battleId);
            var participant = Assert.Single(ready.participants);
            Assert.Equal("p1", participant.playerId);
            Assert.Equal("archer", Assert.Single(participant.heroes).heroTemplateId);
        }

        [Fact]
        public void CurrencyTemplateIdsAreTheConfigKeys()
        {
            Assert.Equal("Coins", CurrencyHelper.CurrencyTemplateId(CurrencyType.Coins));
            Assert.Equal("HeroPiecearcher", CurrencyHelper.CurrencyTemplateId(CurrencyType.HeroPiece, "archer"));
        }

        [Fact]
        public void ARequestKeepsThePullingFlagsItWasBuiltWith()
        {
            var pullingRepository = new PullingRepository();
            pullingRepository.SetChatRoomId("room1");

            var sentWhileInRoom = pullingRepository.GetCopy();
            pullingRepository.SetChatRoomId(null);

            Assert.Equal("room1", sentWhileInRoom.battleChatRoomId);
            Assert.Null(pullingRepository.GetCopy().battleChatRoomId);
            Assert.True(sentWhileInRoom.pullPlayerNotification && sentWhileInRoom.pullGlobalChat);
        }
    }
}
