// Stands in for DOTween's Tween, Tweener and Sequence (DG.Tweening): a tween runs over its duration, eased, looped
// (Restart or Yoyo), calls OnComplete when its last loop ends and OnKill when it is killed, which it is on completing.
// DOTween.Update steps the live ones once a frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object id;
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;
        internal TweenCallback onStartup;
        internal bool active = true;
        internal bool isSequenced;
        internal bool startupDone;
        internal bool isComplete;
        internal float elapsed;
        internal float position = -1f;

        // Duration of all loops; an infinite tween has none.
        internal float fullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        // Reads the start values on the first step, as DOTween does.
        internal abstract void Startup();

        // Sets the target to the point of one loop given by the eased fraction (0 to 1).
        internal abstract void ApplyFraction(float easedFraction);

        internal void Advance(float deltaTime)
        {
            if (!active || isComplete)
                return;
            // Each step adds the raw frame delta. DOTween would also scale it by its global and
            // per-tween timeScale, which this stub lacks.
            elapsed += deltaTime;
            Goto(elapsed);
        }

        // Moves the tween to a time counted over all its loops, and completes it at the end.
        internal void Goto(float time)
        {
            if (!active)
                return;
            if (!startupDone)
            {
                startupDone = true;
                Startup();
                if (onStartup != null)
                    onStartup();
            }
            int loopCount = loops < 0 ? int.MaxValue : loops;
            bool complete = loops >= 0 && time >= duration * loops;
            int loopIndex;
            float loopTime;
            if (complete)
            {
                loopIndex = loopCount - 1;
                loopTime = duration;
            }
            else if (duration <= 0f)
            {
                loopIndex = 0;
                loopTime = 0f;
            }
            else
            {
                loopIndex = (int)Math.Floor(time / duration);
                loopTime = time - loopIndex * duration;
            }
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1)
                loopTime = duration - loopTime;
            float fraction = duration <= 0f ? 1f : loopTime / duration;
            position = time;
            ApplyFraction(EaseManager.Evaluate(easeType, fraction));
            if (complete && !isComplete)
            {
                isComplete = true;
                if (onComplete != null)
                    onComplete();
                // A finished tween outside a sequence is always killed here. DOTween does this
                // only while autoKill is on, which is its default.
                if (!isSequenced)
                    DoKill();
            }
        }

        internal void DoKill()
        {
            if (!active)
                return;
            active = false;
            if (onKill != null)
                onKill();
        }
    }

    public abstract class Tweener : Tween
    {
    }

    // A tween of one value from its value at startup to an end value.
    internal class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, float, T> lerp;
        private T startValue;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void ApplyFraction(float easedFraction)
        {
            setter(lerp(startValue, endValue, easedFraction));
        }
    }

    public sealed class Sequence : Tween
    {
        private struct Item
        {
            public float at;
            public Tween tween;
        }

        private readonly List<Item> items = new List<Item>();

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void Add(float atPosition, Tween tween)
        {
            DOTween.Detach(tween);
            tween.isSequenced = true;
            items.Add(new Item { at = atPosition, tween = tween });
            duration = Math.Max(duration, atPosition + SequencedLength(tween));
        }

        internal void AddInterval(float interval)
        {
            duration += interval;
        }

        // A loop without end inside a sequence plays once.
        private static float SequencedLength(Tween tween)
        {
            return tween.loops < 0 ? tween.duration : tween.fullDuration;
        }

        internal override void Startup()
        {
        }

        internal override void ApplyFraction(float easedFraction)
        {
            float time = easedFraction * duration;
            // Tweens not reached yet (on a new loop) go back to their start, last first; then the others go forward.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Tween tween = items[i].tween;
                if (time < items[i].at && tween.startupDone && tween.position != 0f)
                {
                    tween.isComplete = false;
                    tween.Goto(0f);
                }
            }
            for (int i = 0; i < items.Count; i++)
            {
                Tween tween = items[i].tween;
                float local = time - items[i].at;
                if (local < 0f)
                    continue;
                local = Math.Min(local, SequencedLength(tween));
                if (local == tween.position)
                    continue;
                if (local < tween.position)
                    tween.isComplete = false;
                tween.Goto(local);
            }
        }
    }

    // DOTween's shake: a run of points around the start value, weaker towards the end, back to the start.
    internal class ShakeTweener : Tweener
    {
        private readonly DOGetter<UnityEngine.Vector3> getter;
        private readonly DOSetter<UnityEngine.Vector3> setter;
        private readonly float strength;
        private readonly int vibrato;
        private readonly float randomness;
        private readonly bool ignoreZAxis;
        private readonly bool fadeOut;
        private UnityEngine.Vector3[] points;

        internal ShakeTweener(DOGetter<UnityEngine.Vector3> getter, DOSetter<UnityEngine.Vector3> setter, float duration,
            float strength, int vibrato, float randomness, bool ignoreZAxis, bool fadeOut)
        {
            this.getter = getter;
            this.setter = setter;
            this.duration = duration;
            this.strength = strength;
            this.vibrato = vibrato;
            this.randomness = randomness;
            this.ignoreZAxis = ignoreZAxis;
            this.fadeOut = fadeOut;
            easeType = Ease.Linear;
        }

        internal override void Startup()
        {
            UnityEngine.Vector3 start = getter();
            int count = Math.Max(2, (int)(vibrato * duration));
            points = new UnityEngine.Vector3[count + 1];
            points[0] = start;
            double angle = DOTween.random.NextDouble() * 360.0;
            for (int i = 1; i < count; i++)
            {
                float pointStrength = fadeOut ? strength * (1f - (float)i / count) : strength;
                angle += 180.0 + (DOTween.random.NextDouble() * 2.0 - 1.0) * randomness;
                double radians = angle * Math.PI / 180.0;
                float z = 0f;
                if (!ignoreZAxis)
                    z = (float)(DOTween.random.NextDouble() * 2.0 - 1.0) * pointStrength;
                UnityEngine.Vector3 offset = new UnityEngine.Vector3((float)Math.Cos(radians) * pointStrength,
                    (float)Math.Sin(radians) * pointStrength, z);
                points[i] = start + offset;
            }
            points[count] = start;
        }

        internal override void ApplyFraction(float easedFraction)
        {
            int segments = points.Length - 1;
            float scaled = easedFraction * segments;
            int index = Math.Min((int)scaled, segments - 1);
            float t = scaled - index;
            setter(points[index] + (points[index + 1] - points[index]) * t);
        }
    }
}
