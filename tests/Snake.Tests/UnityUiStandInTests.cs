using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Snake.Tests
{
    // Screens' tweens, buttons and frame coroutines, run on the engine stand-in's frame loop (60 frames a second).
    [Collection("PlayerLoop")]
    public class UnityUiStandInTests
    {
        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .SetValue(target, value);
        }

        private static TransitionUI NewTransition(out CanvasGroup group)
        {
            PlayerLoop.Reset();
            var go = new GameObject("transition");
            group = go.AddComponent<CanvasGroup>();
            var transition = go.AddComponent<TransitionUI>();
            SetField(transition, "canvasGroup", group);
            return transition;
        }

        [Fact]
        public void OpenTransitionFadesInOverHalfASecondThenCallsBack()
        {
            CanvasGroup group;
            var transition = NewTransition(out group);
            bool opened = false;

            transition.PlayOpenAnimation(() => opened = true);
            PlayerLoop.RunFrames(20);
            Assert.False(opened);
            Assert.InRange(group.alpha, 0.01f, 0.99f);

            PlayerLoop.RunFrames(12);
            Assert.True(opened);
            Assert.Equal(1f, group.alpha);
        }

        [Fact]
        public void ClosingDuringTheOpenFadeKillsItWithoutItsCallback()
        {
            CanvasGroup group;
            var transition = NewTransition(out group);
            bool opened = false, closed = false;

            transition.PlayOpenAnimation(() => opened = true);
            PlayerLoop.RunFrames(10);
            transition.PlayCloseAnimation(() => closed = true);
            PlayerLoop.RunFrames(60);

            Assert.False(opened);
            Assert.True(closed);
            Assert.Equal(0f, group.alpha);
        }

        [Fact]
        public void ClickingALevelButtonReportsItsIndex()
        {
            PlayerLoop.Reset();
            var go = new GameObject("level");
            var levelButton = go.AddComponent<LevelDifficutyButton>();
            levelButton.button = go.AddComponent<Button>();
            int selected = -1;

            levelButton.Init(2, index => selected = index);
            levelButton.button.OnPointerClick(new PointerEventData(null));

            Assert.Equal(2, selected);
        }
    }
}
