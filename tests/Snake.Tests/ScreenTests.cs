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
        [Fact]
        public void PopupOpenedThroughRootUIClosesOnItsOkButtonAndRunsItsCloseActions()
        {
            var persistentDataPath = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "snake-popup-" + Guid.NewGuid().ToString("N"));
            PlayerLoop.Reset();
            try
            {
                var scene = GameScene.Load();
                for (int frame = 0; frame < 60 && scene.dialogs.GetComponentInChildren<DevLoginDialog>() == null; frame++)
                    PlayerLoop.RunFrame();
                var rootUI = scene.game.GetComponentInChildren<RootUI>();
                ConfirmationPopup popup = null;
                rootUI.ShowPopup<ConfirmationPopup>("UI/ConfirmationPopup", false, p => popup = p);
                PlayerLoop.RunFrames(10);
                Assert.Null(popup);  // a popup dialog opens its popup 0.3 s after it wakes

                PlayerLoop.RunFrames(20);
                var closed = new List<string>();
                popup.Init("title", "message", () => closed.Add("ok"), () => closed.Add("cancel"));
                popup.AddCloseAction(() => closed.Add("close action"));
                var dialog = rootUI.GetDialog("PopupDialog").GetComponent<PopUpDialog>();
                Assert.True(dialog.isPopupOpen && !dialog.isClosing);

                ((UnityEngine.UI.Button)popup.GetType().GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(popup)).onClick.Invoke();
                Assert.Equal(new[] { "close action", "ok" }, closed);
                Assert.True(dialog.isClosing);

                dialog.CloseImmediate();
                PlayerLoop.RunFrame();
                Assert.Null(rootUI.GetDialog("PopupDialog"));
                Assert.True(popup == null);
            }
            finally
            {
                Application.persistentDataPath = persistentDataPath;
                PlayerLoop.Reset();
            }
        }
    }
}
