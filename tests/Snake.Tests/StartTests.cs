using System.Linq;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // The start (job 1), as Host drives it, in dev mode (Resources/envBuildConfig) with the user "mock" and no saved
    // player, so the dev login dialog logs in offline (MockLoginSequence, MockGameRpcService). A new player is sent to
    // the tutorial battle: through its lobby (GlobalContext.StartSinglePlayerBattle) the battle is made on the device and
    // its tutorial HUD opens. With the debug switch SkipTutorial on, the player has finished the tutorial and the main
    // dialog opens with its panels, each opened from the menu bar.
    [Collection("PlayerLoop")]
    public class StartTests
    {
        [Fact]
        public void OfflineStartWithMockTakesANewPlayerIntoTheTutorialBattle()
        {
            using (var player = Player.Start("mock", false))
            {
                bool waited = false;
                player.Until(() => (waited |= player.Shown<WaitingForPlayersDialog>() != null) && player.Shown<TutorialBattleHud>() != null,
                    "the tutorial battle, through the waiting dialog");
                player.Frames(30);

                Assert.Null(player.Shown<DevLoginDialog>());
                Assert.Empty(player.errors);
            }
        }

        [Fact]
        public void OfflineStartWithTheTutorialSkippedOpensTheMainDialogAndEachPanelFromTheMenuBar()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                var mainDialog = player.Shown<MainDialog>();
                Assert.Null(player.Shown<WaitingForPlayersDialog>());
                var panels = new[] { MainDialog.PanelType.Deck, MainDialog.PanelType.PVPMap, MainDialog.PanelType.Map, MainDialog.PanelType.Clan, MainDialog.PanelType.Shop };
                foreach (var panel in panels)
                {
                    player.Click(panel + "Button");
                    player.Frames(60);
                    // the panel clicked is the one shown: its canvas alone is on
                    Assert.Equal(new[] { panel }, panels.Where(p => mainDialog.GetPanel(p).GetComponent<Canvas>().enabled));
                }
                Assert.Equal(new[] { "BattleDeckPanel", "PvPMapPanel", "PVEMapPanel", "AlliancePanel", "ShopPanel" },
                    panels.Select(p => mainDialog.GetPanel(p).GetType().Name));
                Assert.Empty(player.errors);
            }
        }

        // The top bar's popups: the leaderboard on its players' board, its rows a medal each for the top three however often
        // the boards are switched, closed on its close button (the popup dialog's close clip ends in the dialog's removal); the
        // player's profile, where a typed name renames the player.
        [Fact]
        public void TheTopBarOpensTheLeaderboardAndTheProfileWhereATypedNameRenamesThePlayer()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("leaderboardButton");
                var board = player.UntilShown<LeaderBoardPopup>();
                player.UntilShown<LeaderBoardElement>();
                foreach (var tab in new[] { "TopAlliances", "TopPlayers", "TopAlliances", "TopPlayers" })
                {
                    player.Click("deselectedButton", player.Find(tab, board).transform);
                    player.Frames(30);
                    Assert.All(board.GetComponentsInChildren<Transform>().Where(t => t.name == "medalParent"), medals => Assert.True(medals.childCount <= 1));
                }
                player.Click("closeButton");
                player.Until(() => player.Shown<PopUpDialog>() == null, "the leaderboard closed");

                player.Click("chooseProfileImageButton");
                player.UntilShown<PlayerProfilePopup>();
                player.Click("changePlayerNameButton");
                var rename = player.UntilShown<ChangePlayerNamePopup>();
                player.Type("playerNameInput", "Snakey");
                player.Click("okButton", rename);
                player.Until(() => player.Shown<ChangePlayerNamePopup>() == null, "the rename popup closed");
                player.Frames(30);

                Assert.Contains(player.scene.game.GetComponentsInChildren<TMPro.TMP_Text>(), text => text.text == "mockSnakey" && text.gameObject.activeInHierarchy);
                Assert.Empty(player.errors);
            }
        }
    }
}
