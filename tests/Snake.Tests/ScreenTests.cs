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
                MainDialogTests.FollowTheQuestTutorial(player, false);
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
                MainDialogTests.FollowTheQuestTutorial(player);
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
