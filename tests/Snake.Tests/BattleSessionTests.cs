#if BATTLE_SESSION_IN_BUILD
using System.Collections.Generic;
using System.Linq;
using snake.game.model;
using snake.gameconfig;
using snake.model;
using snake.model.tutorial;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Snake.Tests
{
    // Battle sessions on the frame loop, joined as Game and the waiting dialog join them: the offline game (global context,
    // root UI, game container with the mock backend, a mock player), a single-player battle built by
    // GameContainer.CreateSinglePlayerBattleSession and started on its BattleStarted notification, its replay, and the
    // battle tutorial. (Compiled once GlobalContext, the root UI and the battle core are in the build: define
    // BATTLE_SESSION_IN_BUILD.)
    [Collection("PlayerLoop")]
    public class BattleSessionTests
    {
        private const int MaxFrames = 20000;

        private static GlobalContext StartOfflineGame(TutorialStage lastCompletedTutorialStage)
        {
            PlayerLoop.Reset();
            PlayerLoop.FrameStep = 0.25f;
            new SnakePolyRegistry();
            var globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
            var localPlayer = new UserProfile();
            globalContext.BindLocalPlayer(localPlayer);
            var rootUI = new GameObject("RootUI").AddComponent<RootUI>();
            globalContext.BindRootUI(rootUI);
            rootUI.InitDependencies(globalContext);
            var container = new GameObject("GameContainer").AddComponent<GameContainer>();
            container.InitDependencies(globalContext);
            globalContext.BindGameContainer(container);
            container.StartMockGameNet();
            MockPlayer.MockPlayerProfile(localPlayer, globalContext.gameConfigHandler.config, "mock");
            localPlayer.player.battleProgress.lastCompletedTutorialStage = lastCompletedTutorialStage;
            return globalContext;
        }

        // The battle of the map level, started with its start time as the waiting dialog starts it.
        private static BattleContext StartSinglePlayerBattle(GlobalContext globalContext, string mapLevelId, string worldMapNodeId)
        {
            var player = globalContext.GetLocalPlayer().player;
            player.battle.selectedMapLevelTemplateId = mapLevelId;
            player.battle.selectedWorldMapNodeId = worldMapNodeId;
            var container = globalContext.GetGameContainer();
            globalContext.notificationRepository.AddReceiveListener(NotificationType.BattleStarted,
                notification => container.StartPreparedBattleSession(notification.battleStartNotificationTO.startTime));
            var participants = new List<BattleParticipantTO> { player.AsParticipantInBattle(BattleModeType.PvELevel) };
            container.StartCoroutine(container.CreateSinglePlayerBattleSession("battle-1", 7, participants, null));

            BattleContext battleContext = null;
            RunUntil(() => (battleContext = container.GetComponentInChildren<BattleContext>()) != null && battleContext.battleHud != null);
            return battleContext;
        }

        private static void RunUntil(System.Func<bool> done, System.Action eachFrame = null)
        {
            for (int frame = 0; frame < MaxFrames && !done(); frame++)
            {
                if (eachFrame != null)
                {
                    eachFrame();
                }
                PlayerLoop.RunFrame();
            }
            Assert.True(done(), "not reached in " + MaxFrames + " frames");
        }

        // A tap on the button a placeholder dialog holds under the field's name, when it is on screen.
        private static bool Tap(Component dialog, string buttonField)
        {
            var button = dialog.GetComponentsInChildren<Button>(true).FirstOrDefault(b => b.gameObject.name == buttonField);
            if (button == null || !button.gameObject.activeInHierarchy)
            {
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        // What BattleUIService.ShowResultDialog shows.
        private static BattleResultTO ResultOf(BattleContext battleContext)
        {
            var model = battleContext.battleModel;
            var processContext = new BattleProcessContext(battleContext.battleRepositoryFactory, model.heroesCollisionRepository,
                model.nonMovableCollisionRepository, model.attackBlockingCollisionRepository, model.tickConstants, model.battle.progress,
                model.actionEvents, new Dictionary<int, HeroTO>(), new Dictionary<int, SnakeTO>(), new Dictionary<int, ObstacleTO>());
            return model.mapLevelTemplate.winCondition.GetBattleResult(processContext);
        }

        [Fact]
        public void SinglePlayerBattleRunsToItsEndAndItsRecordingReplaysToTheSameResult()
        {
            var globalContext = StartOfflineGame(TutorialStage.End);
            var config = globalContext.gameConfigHandler.config;
            var mapLevel = config.mapLevels.Values.First(level => level.tutorialConfig == null && config.MapById(level.mapId).isSinglePlayerMap);
            var worldMapNodeId = config.worldNodes.Keys.First();

            var battleContext = StartSinglePlayerBattle(globalContext, mapLevel.levelId, worldMapNodeId);
            var model = battleContext.battleModel;
            Assert.Contains(model.battle.progress.playerProgress.Values, p => p.isSimulated);
            // A revive offered on the way is declined, which ends the battle.
            RunUntil(() => model.IsEnded(), () =>
            {
                var revivePopup = globalContext.GetRootUI().GetComponentInChildren<RevivePopup>();
                if (revivePopup != null) Tap(revivePopup, "cancelBtn");
            });
            var result = ResultOf(battleContext);
            var recording = battleContext.battleSession.GetBattleRecording();
            Assert.Equal("mock", recording.playerId);
            Assert.Equal(0, recording.battleTO.progress.tickNum);
            Assert.NotEmpty(recording.events);

            BattleReplayManager replay = null;
            globalContext.GetGameContainer().StartBattleReplay(recording, false, true, 0);
            RunUntil(() => (replay = globalContext.GetGameContainer().GetComponentInChildren<BattleReplayManager>()) != null
                && replay.GetComponentInChildren<BattleContext>().battleModel != null
                && replay.GetComponentInChildren<BattleContext>().battleModel.IsEnded());

            var replayContext = replay.GetComponentInChildren<BattleContext>();
            Assert.Equal(model.GetCurrentTickNum(), replayContext.battleModel.GetCurrentTickNum());
            Assert.Equal(result, ResultOf(replayContext));
        }

        [Fact]
        public void TutorialStartsOnTheTapItsFirstMessageWaitsForAndTakesOnlyTheSwipeItAsksFor()
        {
            var globalContext = StartOfflineGame(TutorialStage.WaitingToStartTutorial);
            var tutorialConfig = globalContext.gameConfigHandler.config.root.tutorialConfig;

            var battleContext = StartSinglePlayerBattle(globalContext, tutorialConfig.tutorialMapLevelId, tutorialConfig.worldMapNodeId);
            var tutorialSM = battleContext.battleModel.battle.progress.tutorialSM;
            Assert.Equal(TutorialStage.WaitingToStartTutorial, tutorialSM.tutorialStage);

            RunUntil(() => battleContext.tutorialBattleHud != null && Tap(battleContext.tutorialBattleHud, "unpauseButton"));
            RunUntil(() => tutorialSM.tutorialStage == TutorialStage.SwipeInput
                && tutorialSM.GetTutorialStateHandler(TutorialStage.SwipeInput).IsInited());

            // A swipe the stage takes becomes the local player's turn, recorded as it is applied.
            var recordedEvents = battleContext.battleSession.GetBattleRecording().events;
            var controls = battleContext.battleHud.activeControls;
            PlayerLoop.RunFrames(10);
            int recordedBefore = recordedEvents.Count;
            controls.onDirectionInput(Direction.West, false);
            PlayerLoop.RunFrames(10);
            Assert.Equal(recordedBefore, recordedEvents.Count);

            controls.onDirectionInput(Direction.East, false);
            PlayerLoop.RunFrames(10);
            var turns = recordedEvents.Skip(recordedBefore).Select(recorded => recorded.battleEvent).ToList();
            Assert.NotEmpty(turns);
            Assert.All(turns, turn => Assert.Equal(Direction.East, Assert.IsType<snake.model.events.ChangeDirectionEvent>(turn).direction));
        }
    }
}
#endif
