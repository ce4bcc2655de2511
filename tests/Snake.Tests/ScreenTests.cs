using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // Screen widgets on the engine stand-in's frame loop (60 frames a second). A popup opens in the scene that holds Game
    // (Host's GameScene), once Game has made the GlobalContext and shown the dev login dialog.
    [Collection("PlayerLoop")]
    public class ScreenTests
    {
        private static void SetField(object target, string name, object value)
        {
            var type = target.GetType();
            FieldInfo field = null;
            for (; field == null && type != null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            field.SetValue(target, value);
        }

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
        public void TransformAnimationMovesThroughItsKeysOverFramesAndStopsOnTheLastKey()
        {
            PlayerLoop.Reset();
            var clip = new KeyAnimationClipAsset { name = "move" };
            var position = new Vector3AnimationTrack();
            position.keys.Add(new Vector3AnimationKey { time = 0f, value = Vector3.zero });
            position.keys.Add(new Vector3AnimationKey { time = 1f, value = new Vector3(100f, 0f, 0f) });
            SetField(clip, "positionAnimation", position);
            SetField(clip, "scaleAnimation", new Vector3AnimationTrack());
            SetField(clip, "rotationAnimation", new Vector3AnimationTrack());

            var go = new GameObject("animated");
            go.SetActive(false);
            var target = go.AddComponent<RectTransform>();
            var animation = go.AddComponent<SimpleTransformAnimation>();
            SetField(animation, "targetTransform", target);
            SetField(animation, "animationClips", new[] { clip });
            go.SetActive(true);

            animation.Play("move");
            PlayerLoop.RunFrames(30);
            Assert.True(animation.isPlaying);
            Assert.InRange(target.anchoredPosition.x, 1f, 99f);

            PlayerLoop.RunFrames(40);
            Assert.False(animation.isPlaying);
            Assert.Equal(100f, target.anchoredPosition.x);
            Assert.Equal(1f, animation.GetClip("move").speedAdjustedLength);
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
        // closes it.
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
            }
        }
    }
}
