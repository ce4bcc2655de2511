using System.Linq;
using System.Reflection;
using snake.gameconfig;
using TMPro;
using Xunit;

namespace Snake.Tests
{
    // Offline PvP, from the start (user "mock", tutorial skipped) with a player's clicks only: the PvP map's node, its
    // menu's Battle and replays, and a private room made from the PvP map. The offline backend answers the lobby; the
    // battle is built on the device, its free places taken by simulated players, and starts on its BattleStarted notice.
    [Collection("PlayerLoop")]
    public class OfflinePvpTests
    {
        private static BattleSession Session(Player player)
        {
            return player.globalContext.GetGameContainer().GetCurrentBattleSession();
        }

        // The PvP map, once the UI tutorial a new player meets on the main dialog is followed to its end (its message, each target);
        // its menu button tapped while it is shown, it stays drawn past the scroll's second.
        private static PvPMapPanel OpenThePvPMap(Player player)
        {
            MainDialogTests.FollowTheQuestTutorial(player);
            player.Click("PVPMapButton");
            player.Frames(90);
            return player.Shown<PvPMapPanel>();
        }

        private static MultiplayerMapMenu OpenNodeMenu(Player player, string worldMapNodeId)
        {
            var node = OpenThePvPMap(player).GetComponentsInChildren<PVPMapNodeScrollItem>().First(item => item.worldMapNodeId == worldMapNodeId);
            player.Click("button", node);
            return player.UntilShown<MultiplayerMapMenu>();
        }

        // Nobody can fell a base of the arena in its time (towers and bases of 600 hp, a lone snake shot down by both): a draw. The offline
        // backend answers a PvP result with the level's PvP win rewards, hero pieces and 8 trophies, shown and then credited to the player.
        [Fact]
        public void APvPNodesBattleRunsAgainstSimulatedPlayersToItsVerifiedResultAndRewards()
        {
            using (var player = Player.Start("mock", true))
            {
                var menu = OpenNodeMenu(player, "default-1");
                // a new player's slot lasts its node's reset period (60 minutes)
                Assert.Equal("59 minutes", player.Find("remainingTimeText", player.Shown<PvPMapPanel>()).GetComponent<TextMeshProUGUI>().text);
                Assert.Null(player.Find("lockedText", player.Shown<PvPMapPanel>())); // a playable node shows no locked texts
                var progress = player.globalContext.GetLocalPlayer().player;
                int coins = progress.coreInfo.currencies["Coins"].amount, trophies = progress.battleProgress.totalTrophyScore;
                player.Click("startBattleButton", menu);
                player.UntilShown<WaitingForPlayersDialog>();
                player.UntilShown<BattleHud>();
                var battle = Session(player).GetBattleRecording().battleTO;
                Assert.Equal("default-1", battle.initSettings.worldMapNodeId);
                Assert.Contains(battle.initSettings.players, p => p.isBot);
                Assert.Contains(battle.progress.playerProgress.Values, p => p.isSimulated);

                var resultDialog = player.UntilShown<BattleResultDialog>(15000);
                Assert.Equal(player.globalContext.localisationRepository.GetTranslation(UILabelConstants.Draw_BattleResultDialog), player.Find("resultText", resultDialog).GetComponent<TextMeshProUGUI>().text);
                Assert.Equal(battle.initSettings.players.Count, Session(player).GetBattleRecording().battleResult.results.Count);
                Assert.Equal("+8", player.Find("trophiesText", resultDialog).GetComponent<TextMeshProUGUI>().text);
                var rewards = player.Find("rewardsText", resultDialog).GetComponent<TextMeshProUGUI>().text;
                Assert.StartsWith("30 Coins\n20 XP\n", rewards);
                Assert.Contains("Archer pieces", rewards);

                player.Click("continueButton", resultDialog);
                player.UntilShown<MainDialog>();
                Assert.Equal(coins + 30, progress.coreInfo.currencies["Coins"].amount);
                Assert.Equal(trophies + 8, progress.battleProgress.totalTrophyScore);
                Assert.Equal(30, progress.battleProgress.battleModeProgress[BattleModeType.Tower2v2].coinsGained);
                Assert.Empty(player.errors);
            }
        }

        [Fact]
        public void AFriendlyRoomMadeFromThePvPMapStartsItsBattle()
        {
            using (var player = Player.Start("mock", true))
            {
                player.Click("createRoomButton", OpenThePvPMap(player));
                var lives = player.UntilShown<CreateRoomPopup>().GetComponentsInChildren<FriendlyRoomScrollItem>()
                    .First(item => (string)typeof(FriendlyRoomScrollItem).GetField("worldMapNodeId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item) == "lives-1");
                player.Click("m_Button", lives);
                var room = player.UntilShown<MatchmakingRoomDialog>();
                Assert.NotEmpty(player.Find("roomCodeText", room).GetComponent<TextMeshProUGUI>().text);
                Assert.Null(player.Find("kickPlayerButton", room)); // in each slot's kick area, closed until the leader taps a filled one

                player.Click("startBattleButton", room);
                player.UntilShown<WaitingForPlayersDialog>();
                player.UntilShown<BattleHud>();
                Assert.Equal("lives-1", Session(player).GetBattleRecording().battleTO.initSettings.worldMapNodeId);
                Assert.Empty(player.errors);
            }
        }

        // a listed replay's Watch plays the recording the offline backend serves to its end, each defeat in it reported in turn
        // on the HUD's kill report bars, then the main dialog is back
        [Fact]
        public void TheMapMenusReplayButtonListsTheOfflineBackendsReplaysAndWatchPlaysOne()
        {
            using (var player = Player.Start("mock", true))
            {
                player.Click("showReplayButton", OpenNodeMenu(player, "default-1"));
                var replays = player.UntilShown<ReplayPopup>().GetComponentsInChildren<ReplayScrollItem>();
                Assert.NotEmpty(replays);

                player.Click("watchButton", replays[0]);
                var hud = player.UntilShown<BattleHud>();
                Assert.IsType<BattleReplayManager>(Session(player));
                int reports = 0;
                bool reporting = false;
                player.Until(() =>
                {
                    bool shown = hud.GetComponentsInChildren<KillReporter>().Any(bar => bar.isVisible);
                    if (shown && !reporting) reports++;
                    reporting = shown;
                    return player.Shown<BattleHud>() == null;
                }, "the replay's end", 15000);
                Assert.True(reports > 1, reports + " kill report(s) shown");
                player.UntilShown<MainDialog>();
                Assert.Empty(player.errors);
            }
        }

        // Pause stops the replay's ticks and Resume goes on; each fast forward doubles the speed; Leave pauses for its
        // confirmation, whose Cancel closes it and whose OK ends the replay on the main dialog (a damage number afloat with it).
        [Fact]
        public void AReplaysPauseResumeFastForwardAndLeaveEachTakeEffect()
        {
            using (var player = Player.Start("mock", true))
            {
                player.Click("showReplayButton", OpenNodeMenu(player, "default-1"));
                player.Click("watchButton", player.UntilShown<ReplayPopup>().GetComponentInChildren<ReplayScrollItem>());
                var hud = player.UntilShown<BattleHud>();
                var battle = ((BattleReplayManager)player.globalContext.GetGameContainer().GetCurrentBattleSession()).GetComponentInChildren<BattleContext>();
                System.Func<string, long> ticksOver60FramesAfter = (button) =>
                {
                    player.Click(button, hud);
                    long tick = battle.battleModel.GetCurrentTickNum();
                    player.Frames(60);
                    return battle.battleModel.GetCurrentTickNum() - tick;
                };

                Assert.Equal(0, ticksOver60FramesAfter("btnPauseReplay"));
                long normal = ticksOver60FramesAfter("btnResumeReplay");
                Assert.True(normal > 0);
                Assert.InRange(ticksOver60FramesAfter("btnFastForwardReplay"), 2 * normal - 2, 2 * normal + 2);
                Assert.Equal("x2", player.Find("txtFastforward", hud).GetComponent<TextMeshProUGUI>().text);

                Assert.Equal(0, ticksOver60FramesAfter("btnExitReplay"));
                player.Click("cancelButton", player.Shown<ConfirmationPopup>());
                player.Until(() => player.Shown<ConfirmationPopup>() == null, "the confirmation's close");
                player.Until(() => battle.battleView.vfxParent.GetComponentsInChildren<DamageView>().Any(number => number.gameObject.activeInHierarchy), "a damage number");
                player.Click("btnExitReplay", hud);
                player.Click("okButton", player.Shown<ConfirmationPopup>());
                player.Until(() => player.Shown<BattleHud>() == null && player.Shown<MainDialog>() != null, "the main dialog, the replay left");
                player.Frames(60);
                Assert.Null(player.globalContext.GetGameContainer().GetCurrentBattleSession());
                Assert.Empty(player.errors);
            }
        }
    }
}
