using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // Screens' parts on the engine stand-in's frame loop (60 frames a second).
    [Collection("PlayerLoop")]
    public class ScreenTests
    {
        // A new player's UI tutorial to its last tap: the quest board opened, the achievements switch on, the finished
        // one-time quest claimed (100 coins).
        private static void ClaimTheTutorialsQuest(Player player)
        {
            var tutorial = player.UntilShown<UITutorialDialog>();
            player.Frames(30);
            player.Click("msgPopupButton", tutorial);
            foreach (var target in new[] { "questsButton", "achievementButton", "claimButton" })
            {
                player.Until(() => player.Find("targetSelectorPrefab(Clone)") != null &&
                    player.Find("targetSelectorPrefab(Clone)").transform.parent.name == target, "the pointer on " + target);
                player.Click("targetSelectorPrefab(Clone)");
            }
        }

        // The quest board lists the daily quests, or with the achievements switch on the one-time one: the element the switch
        // no longer lists is hidden, and on the way back it is shown again, no new one made.
        [Fact]
        public void TheQuestBoardHidesTheElementsASwitchNoLongerListsAndShowsThemAgainOnTheWayBack()
        {
            using (var player = Player.Start())
            {
                ClaimTheTutorialsQuest(player);
                player.Until(() => player.Shown<QuestBoardPopup>() == null, "the board closed");
                player.Click("questsButton");
                var board = player.UntilShown<QuestBoardPopup>();
                var daily = board.GetComponentsInChildren<QuestElement>();
                Assert.Equal(2, daily.Length);

                player.Click("deselectedButton", player.Find("achievementButton", board).transform);
                Assert.Equal("first-gacha", Assert.Single(board.GetComponentsInChildren<QuestElement>()).questId);
                player.Click("selectedButton", player.Find("achievementButton", board).transform);
                Assert.Equal(daily, board.GetComponentsInChildren<QuestElement>());
                Assert.Empty(player.errors);
            }
        }

        // Coins gained (the tutorial's claim) run the PvP map's coin bar up: the old amount for the bar's second of delay,
        // then amounts between over half a second, to the new amount.
        [Fact]
        public void TheCoinBarHoldsTheOldAmountForItsDelayThenRunsToTheNewOne()
        {
            using (var player = Player.Start())
            {
                player.UntilShown<MainDialog>();
                var text = player.Find("valueText", player.Find("stardustGachaBar").transform).GetComponent<TMP_Text>();
                int coins = int.Parse(text.text.Split(' ')[0]);
                ClaimTheTutorialsQuest(player);
                var shown = new List<int>();
                for (int frame = 0; frame < 100; frame++)
                {
                    player.Frames(1);
                    shown.Add(int.Parse(text.text.Split(' ')[0]));
                }

                Assert.All(shown.Take(55), amount => Assert.Equal(coins, amount));
                Assert.Contains(shown, amount => amount > coins && amount < coins + 100);
                Assert.Equal(coins + 100, shown.Last());
                Assert.Empty(player.errors);
            }
        }

        // TransitionUI on the canvas group its prefab holds: a close during the open fade kills the open fade, whose
        // callback never runs, and fades out to its own.
        [Fact]
        public void ClosingDuringTheOpenFadeKillsItWithoutItsCallback()
        {
            PlayerLoop.Reset();
            var transition = UnityEngine.Object.Instantiate(Resources.Load<TransitionUI>("UI/TransitionUI"));
            var group = transition.GetComponentInChildren<CanvasGroup>(true);
            bool opened = false, closed = false;

            transition.PlayOpenAnimation(() => opened = true);
            PlayerLoop.RunFrames(10);
            transition.PlayCloseAnimation(() => closed = true);
            PlayerLoop.RunFrames(60);

            Assert.False(opened);
            Assert.True(closed);
            Assert.Equal(0f, group.alpha);
        }

        // A popup opened through RootUI (the top bar's settings) comes 0.3 s after its dialog wakes; its close button
        // closes it, and the dialog goes at its close clip's end.
        [Fact]
        public void APopupComesAfterItsDialogWakesAndItsCloseButtonClosesIt()
        {
            using (var player = Player.Start())
            {
                player.UntilShown<MainDialog>();
                player.Click("settingsButton");
                player.Frames(10);
                Assert.Null(player.Shown<SettingsPopup>());

                player.UntilShown<SettingsPopup>();
                var dialog = player.Shown<PopUpDialog>();
                Assert.True(dialog.isPopupOpen && !dialog.isClosing);
                player.Click("closeButton", dialog);
                Assert.True(dialog.isClosing);
                player.Until(() => player.Shown<PopUpDialog>() == null, "the popup dialog gone");
            }
        }
    }
}
