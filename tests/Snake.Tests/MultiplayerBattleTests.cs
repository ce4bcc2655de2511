using System.Collections.Generic;
using System.Linq;
using GameServer;
using snake.game.model;
using snake.gameconfig;
using snake.model;
using snake.model.events;
using snake.model.tutorial;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // A multiplayer battle as the waiting dialog starts it (GameContainer.CreateBattleSession, then the game server's
    // BattleStarted notification), its battle RPC against the loopback battle server stand-in.
    [Collection("PlayerLoop")]
    public class MultiplayerBattleTests
    {
        // The battle ticks on the server clock and its replies come over the loopback: frames wait on the wall clock, a
        // frame's step each, so the RPC's reply timeout (on Time.time) does not run out before a reply late under load.
        private static void WallClockPause()
        {
            System.Threading.Thread.Sleep((int)(PlayerLoop.FrameStep * 1000));
        }

        // The battle link of the build's settings: UDP (BattleRpcServiceUdpManager) or TCP with the gateway envelope
        // (BattleRpcServiceTcpManager).
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MultiplayerBattleStartsOverTheBattleRpc_SendsThePlayersTurn_AndTicks(bool isTcp)
        {
            using (var server = new LoopbackGameServer())
            {
                var globalContext = BattleSessionTests.StartOfflineGame(TutorialStage.End);
                globalContext.buildConfig.battleNetConfig.isTcp = isTcp;
                globalContext.buildConfig.battleNetConfig.port = isTcp ? server.TcpPort : server.UdpPort;
                var config = globalContext.gameConfigHandler.config;
                var player = globalContext.GetLocalPlayer().player;
                player.battle.selectedMapLevelTemplateId = config.mapLevels.Values.First(level => level.tutorialConfig == null && !config.MapById(level.mapId).isSinglePlayerMap).levelId;
                player.battle.selectedWorldMapNodeId = config.worldNodes.Keys.First();
                var container = globalContext.GetGameContainer();
                globalContext.notificationRepository.AddReceiveListener(NotificationType.BattleStarted,
                    notification => container.StartPreparedBattleSession(notification.battleStartNotificationTO.startTime));
                var participants = new List<BattleParticipantTO> { player.AsParticipantInBattle(BattleModeType.Tower3v3) };
                container.StartCoroutine(container.CreateBattleSession("battle-1", 7, globalContext.gameConfigHandler.GetVersion(), participants, null, false));

                BattleContext battleContext = null;
                BattleSessionTests.RunUntil(() => (battleContext = container.GetComponentInChildren<BattleContext>()) != null && battleContext.battleView != null);
                var model = battleContext.battleModel;
                Assert.Equal(BattleStage.Preparation, model.battleStage);
                globalContext.notificationRepository.OnReceived(new NotificationTO { notificationType = NotificationType.BattleStarted,
                    battleStartNotificationTO = new BattleStartNotificationTO { startTime = globalContext.serverTime.NowMs } });

                // The battle server's StartBattle reply starts the ticking (on the arena's KillTower condition: both bases stand);
                // the world takes the HUD's input a frame after the HUD comes, which a late reply's catching up can outrun.
                BattleSessionTests.RunUntil(() => model.battleStage == BattleStage.BattleStarted && model.GetCurrentTickNum() > 0
                    && battleContext.battleHud.activeControls.onDirectionInput != null, WallClockPause);
                int replies = 0;
                battleContext.battleRpcService.OnLagCalculated = lag => replies++;
                // The player's turn goes out as ApplyBattleEvent, its reply comes back, and the turn is applied at its tick.
                battleContext.battleHud.activeControls.onDirectionInput(Direction.East, false);
                var turn = model.events.Values.SelectMany(events => events).OfType<ChangeDirectionEvent>().Single();
                BattleSessionTests.RunUntil(() => replies > 0 && model.GetCurrentTickNum() > turn.tickNum, WallClockPause);
                Assert.Equal(Direction.East, model.GetSnakeForPlayer(model.localMappedPlayerId).facing);
                // Leaving destroys the session on the next frame, which closes its link.
                container.EndCurrentBattleSession(true);
                PlayerLoop.RunFrame();
            }
        }
    }
}
