using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // Screens' parts on the engine stand-in's frame loop (60 frames a second). ScrollItemManager and SliderAnimator are
    // still tried on their own: their callers' paths that shrink and regrow a list (the quest board's achievement toggle,
    // the adventure popup's difficulties) or wait on a slider (a PvP node's expiry reward) are not reached yet.
    [Collection("PlayerLoop")]
    public class ScreenTests
    {
        [Fact]
        public void ScrollItemManagerHidesSurplusItemsAndHandsThemOutAgainBeforeMakingNewOnes()
        {
            PlayerLoop.Reset();
            var manager = new ScrollItemManager<SpriteOverrider>();
            var items = new List<SpriteOverrider>();
            int created = 0;
            System.Func<SpriteOverrider> create = () => { created++; return new GameObject("item").AddComponent<SpriteOverrider>(); };

            manager.GetScrollItems(items, 3, create);
            Assert.Equal(3, items.Count);
            var hidden = items[2];

            manager.GetScrollItems(items, 1, create);
            Assert.Single(items);
            Assert.False(hidden.gameObject.activeSelf);

            manager.GetScrollItems(items, 4, create);
            Assert.Equal(4, items.Count);
            Assert.Equal(4, created);
            Assert.Contains(hidden, items);
            Assert.True(hidden.gameObject.activeSelf);
        }

        [Fact]
        public void SliderAnimatorWaitsOutTheDelayThenRunsTheValueToItsEnd()
        {
            PlayerLoop.Reset();
            var slider = new GameObject("bar").AddComponent<SliderAnimator>();
            var values = new List<float>();
            bool finished = false;

            slider.AnimateValueFrom(2f, 6f, 0.5f, false, v => values.Add(v), () => finished = true);
            PlayerLoop.RunFrames(20);
            Assert.True(slider.isAnimating);
            Assert.All(values, v => Assert.Equal(2f, v));

            PlayerLoop.RunFrames(60);
            Assert.True(finished);
            Assert.False(slider.isAnimating);
            Assert.Contains(values, v => v > 2f && v < 6f);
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
