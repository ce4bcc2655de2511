using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // The engine stand-in's frame loop, Destroy and Instantiate, driven through NumberAnimator (a counter of src that
    // waits with WaitForSeconds, then counts up a frame at a time), loaded as a placeholder prefab from Resources.
    [Collection("PlayerLoop")]
    public class UnityStandInTests
    {
        private static NumberAnimator NewAnimator()
        {
            PlayerLoop.Reset();
            PlayerLoop.FrameStep = 0.125f;
            return Object.Instantiate(Resources.Load<NumberAnimator>("UI/NumberAnimator"));
        }

        [Fact]
        public void CoroutineResumesOnTheFrameItsWaitForSecondsEnds()
        {
            var animator = NewAnimator();
            var frames = new List<int>();

            animator.AnimateValue(0, 1000, 0.5f, v => frames.Add(Time.frameCount));
            PlayerLoop.RunFrames(3);
            Assert.Empty(frames);
            PlayerLoop.RunFrames(2);
            Assert.Equal(new[] { 4, 5 }, frames);
        }

        [Fact]
        public void DestroyedObjectEqualsNullAfterTheFrameAndItsCoroutinesStop()
        {
            var animator = NewAnimator();
            int calls = 0;
            animator.AnimateValue(0, 1000, 0f, v => calls++);

            Object.Destroy(animator.gameObject);
            Assert.True(animator != null);
            PlayerLoop.RunFrame();
            int callsAtDestroy = calls;
            PlayerLoop.RunFrames(3);

            Assert.True(animator == null);
            Assert.Equal(callsAtDestroy, calls);
        }

        [Fact]
        public void InstantiateCopiesChildrenAndComponentsAndPointsCopiesAtTheirOwnChildren()
        {
            PlayerLoop.Reset();
            var prefab = Resources.Load<NumberAnimator>("UI/NumberAnimator");
            prefab.showSign = true;
            var copy = Object.Instantiate(prefab);

            copy.SetValue(42);

            Assert.True(copy.showSign);
            Assert.Equal(1, copy.transform.childCount);
            Assert.NotSame(prefab.transform.GetChild(0), copy.transform.GetChild(0));
            Assert.Equal("+42", copy.GetComponentInChildren<TextMeshProUGUI>().text);
            Assert.NotEqual("+42", prefab.GetComponentInChildren<TextMeshProUGUI>(true).text);
        }
    }
}
