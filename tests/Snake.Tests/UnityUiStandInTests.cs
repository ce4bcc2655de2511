using System.Collections.Generic;
using System.Reflection;
using MovementEffects;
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
        public void SwipeHintFadesInSlidesFadesOutAndStartsOver()
        {
            PlayerLoop.Reset();
            var hint = new GameObject("hint").AddComponent<TouchInputSwipeAnimation>();
            var thumb = new GameObject("thumb").AddComponent<Image>();
            thumb.transform.SetParent(hint.transform, false);
            SetField(hint, "thumb", thumb);

            PlayerLoop.RunFrames(33);
            Assert.Equal(1f, thumb.color.a);
            Assert.Equal(0f, thumb.transform.localPosition.x);

            PlayerLoop.RunFrames(141);
            Assert.Equal(160f, thumb.transform.localPosition.x);
            Assert.InRange(thumb.color.a, 0f, 0.1f);

            PlayerLoop.RunFrames(24);
            Assert.Equal(0f, thumb.transform.localPosition.x);
            Assert.InRange(thumb.color.a, 0.5f, 0.99f);
        }

        [Fact]
        public void DamageNumberRisesForItsTimeThenStopsFadedOut()
        {
            PlayerLoop.Reset();
            var view = new GameObject("damage").AddComponent<DamageView>();
            var text = view.gameObject.AddComponent<TMPro.TextMeshPro>();
            SetField(view, "text", text);

            view.Init(25, 100, true);
            PlayerLoop.RunFrames(3);
            float risingY = view.transform.position.y;
            PlayerLoop.RunFrames(30);
            float stoppedY = view.transform.position.y;
            PlayerLoop.RunFrames(30);

            Assert.Equal("25", text.text);
            Assert.True(stoppedY > risingY);
            Assert.Equal(stoppedY, view.transform.position.y);
            Assert.Equal(0f, text.color.a);
        }

        // HeroAttackEvent.RunNextEvent's wait (no battle can be built in a test yet): the next event is queued only
        // once the delay has passed.
        private static IEnumerator<float> QueueAfter(float seconds, Queue<string> events)
        {
            yield return Timing.WaitForSeconds(seconds);
            events.Enqueue("next");
        }

        [Fact]
        public void MecWaitForSecondsResumesOnceTheDelayHasPassed()
        {
            PlayerLoop.Reset();
            var events = new Queue<string>();

            Timing.RunCoroutine(QueueAfter(0.5f, events));
            PlayerLoop.RunFrames(28);
            Assert.Empty(events);

            PlayerLoop.RunFrames(3);
            Assert.Single(events);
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
