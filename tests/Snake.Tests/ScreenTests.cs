using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // Screen widgets on the engine stand-in's frame loop (60 frames a second). The popups, RootUI and
    // DevLoginDialog wait on GlobalContext, which waits on the battle context (issue 12) to compile.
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
    }
}
