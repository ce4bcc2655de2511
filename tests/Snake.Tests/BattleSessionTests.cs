using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    // battle tutorial.
    [Collection("PlayerLoop")]
    public class BattleSessionTests
    {
        private const int MaxFrames = 20000;

        internal static GlobalContext StartOfflineGame(TutorialStage lastCompletedTutorialStage)
        {
            PlayerLoop.Reset();
            PlayerLoop.FrameStep = 0.25f;
            new SnakePolyRegistry();
            var camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            // The revive popup's prefab holds RevivePopup; the HUD's holds one control of the player's control type.
            Prefab<RevivePopup>("UI/BattleHud/RevivePvE");
            var battleHud = Prefab<BattleHud>("UI/BattleHud/BattleHud");
            var swipeControl = Resources.Load<GameObject>("UI/BattleHud/SwipeControl").GetComponent<SwipeControl>();
            swipeControl.transform.SetParent(battleHud.transform, false);
            SetField(battleHud, "controlOptionList", new ControlSystem[] { swipeControl });
            var globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
            var localPlayer = new UserProfile();
            globalContext.BindLocalPlayer(localPlayer);
            // The scene's root UI, its serialized parts blank placeholders.
            var rootUI = Object.Instantiate(Resources.Load<GameObject>("RootUI")).GetComponent<RootUI>();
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

        private static T Prefab<T>(string path) where T : Component
        {
            return Resources.Load<GameObject>(path).GetComponent<T>();
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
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

        internal static void RunUntil(System.Func<bool> done, System.Action eachFrame = null)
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

        // The button a placeholder dialog holds under the field's name, when it is on screen.
        private static Button Button(Component dialog, string buttonField)
        {
            return dialog.GetComponentsInChildren<Button>(true).FirstOrDefault(b => b.gameObject.name == buttonField && b.gameObject.activeInHierarchy);
        }

        private static bool Tap(Component dialog, string buttonField)
        {
            var button = Button(dialog, buttonField);
            if (button == null)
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
            // The player steers: a turn once the battle is on, another a while later.
            RunUntil(() => model.battleStage == BattleStage.BattleStarted);
            battleContext.battleHud.activeControls.onDirectionInput(Direction.East, false);
            PlayerLoop.RunFrames(40);
            battleContext.battleHud.activeControls.onDirectionInput(Direction.North, false);
            // A revive offered on the way is declined, which ends the battle.
            RunUntil(() => model.IsEnded(), () =>
            {
                var revivePopup = globalContext.GetRootUI().GetComponentInChildren<RevivePopup>();
                if (revivePopup != null) Tap(revivePopup, "cancelBtn");
            });
            // Bots took part: NPC snakes spawned beside the player's.
            Assert.Contains(model.battle.progress.snakes, snake => snake.mappedPlayerId != model.localMappedPlayerId);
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
            Assert.Equal(result, ResultOf(replayContext));
        }

        [Fact]
        public void AnEndedSinglePlayerBattleHasItsResultVerifiedAndGrantsAndShowsTheLevelsRewardsOfTheReply()
        {
            var globalContext = StartOfflineGame(TutorialStage.End);
            var config = globalContext.gameConfigHandler.config;
            var mapLevel = config.mapLevels.Values.First(level => level.tutorialConfig == null && config.MapById(level.mapId).isSinglePlayerMap);
            Assert.NotEmpty(mapLevel.oneTimeOnlyRewardsForPvEWin);
            var currencies = globalContext.GetLocalPlayer().player.coreInfo.currencies;
            System.Func<string, int> amount = id => currencies.ContainsKey(id) ? currencies[id].amount : 0;
            var before = mapLevel.oneTimeOnlyRewardsForPvEWin.ToDictionary(c => c.currencyTemplateId, c => amount(c.currencyTemplateId));

            var battleContext = StartSinglePlayerBattle(globalContext, mapLevel.levelId, config.worldNodes.Keys.First());
            TMPro.TextMeshProUGUI rewardsText = null;
            // Revives are declined until the battle ends and its result dialog shows the rewards (RPC 37's reply).
            RunUntil(() => (rewardsText = globalContext.GetRootUI().GetComponentsInChildren<TMPro.TextMeshProUGUI>(true)
                .FirstOrDefault(text => text.gameObject.name == "rewardsText" && text.GetComponentInParent<BattleResultDialog>() != null)) != null
                && rewardsText.text.Contains("\n"), () =>
            {
                var revivePopup = globalContext.GetRootUI().GetComponentInChildren<RevivePopup>();
                if (revivePopup != null) Tap(revivePopup, "cancelBtn");
            });

            foreach (var reward in mapLevel.oneTimeOnlyRewardsForPvEWin)
            {
                Assert.Equal(before[reward.currencyTemplateId] + reward.amount, amount(reward.currencyTemplateId));
                Assert.Contains(reward.amount + " " + globalContext.localisationRepository.GetCurrencyName(reward.currencyTemplateId), rewardsText.text);
            }
            // The recording a replay reads holds the result too.
            Assert.NotNull(battleContext.battleSession.GetBattleRecording().battleResult);
        }

        [Fact]
        public void TutorialWaitsOnItsStartMessageMovesToTheSwipeStageOnTheTapAndTakesOnlyTheSwipeItAsksFor()
        {
            var globalContext = StartOfflineGame(TutorialStage.WaitingToStartTutorial);
            var config = globalContext.gameConfigHandler.config;
            var tutorialConfig = config.root.tutorialConfig;
            var tutorialLevel = config.GetMapLevelById(tutorialConfig.tutorialMapLevelId).tutorialConfig;
            // The swipe stage's location marker is an item of the config (a pick-up that gives nothing).
            if (!config.items.ContainsKey(tutorialLevel.locationMarkerId))
            {
                config.items[tutorialLevel.locationMarkerId] = new snake.gameconfig.items.CoinLootItem { id = tutorialLevel.locationMarkerId, collisionRadius = 500 };
            }

            var battleContext = StartSinglePlayerBattle(globalContext, tutorialConfig.tutorialMapLevelId, tutorialConfig.worldMapNodeId);
            var tutorialSM = battleContext.battleModel.battle.progress.tutorialSM;

            // The start message is up; the battle waits for the player as long as it takes.
            RunUntil(() => battleContext.tutorialBattleHud != null && Button(battleContext.tutorialBattleHud, "unpauseButton") != null);
            PlayerLoop.RunFrames(200);
            Assert.Equal(TutorialStage.WaitingToStartTutorial, tutorialSM.tutorialStage);
            Assert.True(battleContext.battleTimeMultiplier.IsPaused());

            Assert.True(Tap(battleContext.tutorialBattleHud, "unpauseButton"));
            RunUntil(() => tutorialSM.tutorialStage == TutorialStage.SwipeInput);
            Assert.True(tutorialSM.GetTutorialStateHandler(TutorialStage.SwipeInput).IsInited());

            // The swipe stage takes only the swipe it asks for: it becomes the player's turn, recorded as applied.
            var expected = ((SwipeTutorialStateHandler)tutorialSM.GetTutorialStateHandler(TutorialStage.SwipeInput)).expectedSwipe;
            var other = expected == Direction.West ? Direction.East : Direction.West;
            var recordedEvents = battleContext.battleSession.GetBattleRecording().events;
            var controls = battleContext.battleHud.activeControls;
            PlayerLoop.RunFrames(10);
            int recordedBefore = recordedEvents.Count;
            controls.onDirectionInput(other, false);
            PlayerLoop.RunFrames(10);
            Assert.Equal(recordedBefore, recordedEvents.Count);
            controls.onDirectionInput(expected, false);
            PlayerLoop.RunFrames(10);
            var turns = recordedEvents.Skip(recordedBefore).Select(recorded => recorded.battleEvent).ToList();
            Assert.NotEmpty(turns);
            Assert.All(turns, turn => Assert.Equal(expected, Assert.IsType<snake.model.events.ChangeDirectionEvent>(turn).direction));
        }
    }
}
