using System.Linq;
using System.Reflection;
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

        private static MultiplayerMapMenu OpenNodeMenu(Player player, string worldMapNodeId)
        {
            MainDialogTests.FollowTheQuestTutorial(player);
            player.Click("PVPMapButton");
            player.Frames(30);
            var node = player.Shown<PvPMapPanel>().GetComponentsInChildren<PVPMapNodeScrollItem>().First(item => item.worldMapNodeId == worldMapNodeId);
            player.Click("button", node);
            return player.UntilShown<MultiplayerMapMenu>();
        }

        [Fact]
        public void APvPNodesBattleRunsAgainstSimulatedPlayersToItsVerifiedResult()
        {
            using (var player = Player.Start("mock", true))
            {
                player.Click("startBattleButton", OpenNodeMenu(player, "default-1"));
                player.UntilShown<WaitingForPlayersDialog>();
                player.UntilShown<BattleHud>();
                var battle = Session(player).GetBattleRecording().battleTO;
                Assert.Equal("default-1", battle.initSettings.worldMapNodeId);
                Assert.Contains(battle.initSettings.players, p => p.isBot);
                Assert.Contains(battle.progress.playerProgress.Values, p => p.isSimulated);

                var resultDialog = player.UntilShown<BattleResultDialog>(15000);
                // the verification's reply has come: its trophy change and rewards are shown, the result recorded
                Assert.Equal("0", player.Find("trophiesText", resultDialog).GetComponent<TextMeshProUGUI>().text);
                Assert.Equal(battle.initSettings.players.Count, Session(player).GetBattleRecording().battleResult.results.Count);

                player.Click("continueButton", resultDialog);
                player.UntilShown<MainDialog>();
                Assert.Empty(player.errors);
            }
        }

        [Fact]
        public void AFriendlyRoomMadeFromThePvPMapStartsItsBattle()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("PVPMapButton");
                player.Frames(30);
                player.Click("createRoomButton", player.Shown<PvPMapPanel>());
                var lives = player.UntilShown<CreateRoomPopup>().GetComponentsInChildren<FriendlyRoomScrollItem>()
                    .First(item => (string)typeof(FriendlyRoomScrollItem).GetField("worldMapNodeId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item) == "lives-1");
                player.Click("m_Button", lives);
                var room = player.UntilShown<MatchmakingRoomDialog>();
                Assert.NotEmpty(player.Find("roomCodeText", room).GetComponent<TextMeshProUGUI>().text);

                player.Click("startBattleButton", room);
                player.UntilShown<WaitingForPlayersDialog>();
                player.UntilShown<BattleHud>();
                Assert.Equal("lives-1", Session(player).GetBattleRecording().battleTO.initSettings.worldMapNodeId);
                Assert.Empty(player.errors);
            }
        }

        // a listed replay's Watch plays the recording the offline backend serves to its end, then the main dialog is back
        [Fact]
        public void TheMapMenusReplayButtonListsTheOfflineBackendsReplaysAndWatchPlaysOne()
        {
            using (var player = Player.Start("mock", true))
            {
                player.Click("showReplayButton", OpenNodeMenu(player, "default-1"));
                var replays = player.UntilShown<ReplayPopup>().GetComponentsInChildren<ReplayScrollItem>();
                Assert.NotEmpty(replays);

                player.Click("watchButton", replays[0]);
                player.UntilShown<BattleHud>();
                Assert.IsType<BattleReplayManager>(Session(player));
                player.Until(() => player.Shown<BattleHud>() == null, "the replay's end", 15000);
                player.UntilShown<MainDialog>();
                Assert.Empty(player.errors);
            }
        }
    }
}
