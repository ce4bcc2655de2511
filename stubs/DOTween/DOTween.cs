// Stands in for DOTween's DOTween class (DG.Tweening): keeps the live tweens, makes them (To, Sequence, Shake), finds
// them by id or target (IsTweening, Kill), and steps them by Time.deltaTime in each frame's update (the engine
// stand-in's PlayerLoop.OnUpdate); a reset of the world drops them.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        internal static readonly System.Random random = new System.Random();

        static DOTween()
        {
            PlayerLoop.OnUpdate += () => Update(Time.deltaTime);
            PlayerLoop.OnResetWorld += () => tweens.Clear();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Add(new ValueTweener<Vector2>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new ValueTweener<Vector3>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength = 3f,
            int vibrato = 10, float randomness = 90f, bool ignoreZAxis = true, bool fadeOut = true)
        {
            return Add(new ShakeTweener(getter, setter, duration, strength, vibrato, randomness, ignoreZAxis, fadeOut));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        // Kills the live tweens whose id or target is the given object; returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int killed = 0;
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.active && Matches(tween, targetOrId))
                {
                    tween.Kill(complete);
                    killed++;
                }
            }
            tweens.RemoveAll(t => !t.active);
            return killed;
        }

        public static bool IsTweening(object targetOrId)
        {
            foreach (Tween tween in tweens)
            {
                if (tween.active && !tween.isComplete && Matches(tween, targetOrId))
                    return true;
            }
            return false;
        }

        private static bool Matches(Tween tween, object targetOrId)
        {
            return Equals(tween.id, targetOrId) || (tween.target != null && ReferenceEquals(tween.target, targetOrId));
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        // A tween put into a sequence is stepped by the sequence, no longer by itself.
        internal static void Detach(Tween tween)
        {
            tweens.Remove(tween);
        }

        // Steps every live tween; those made during the step wait for the next frame.
        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
                tween.Advance(deltaTime);
            tweens.RemoveAll(t => !t.active);
        }
    }
}
