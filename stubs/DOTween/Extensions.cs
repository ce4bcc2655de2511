// Stands in for DOTween's TweenSettingsExtensions, TweenExtensions and ShortcutExtensions (DG.Tweening): the settings
// and controls src chains on a tween, and the Transform/Camera shortcuts it calls.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        // -1 loops for ever.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // DOTween ignores SetLoops once a tween has started or been put in a sequence, but
            // this stub changes the loop count at any time. Any negative count plays for ever
            // here, as DOTween's -1 does.
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.duration, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        // With complete, a finite tween first jumps to its end (calling OnComplete).
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active)
                return;
            if (complete && t.loops >= 0 && !t.isComplete)
                t.Goto(t.fullDuration);
            t.DoKill();
        }

        // Tweens play from the start (DOTween's autoplay), so there is nothing to start.
        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.position, x => target.position = x, endValue, duration).SetTarget(target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration).SetTarget(target);
        }

        // RotateMode.Fast: each Euler angle turns the shorter way to its end value.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            Vector3 change = Vector3.zero;
            return DOTween.To(() => 0f, x =>
            {
                target.localRotation = Quaternion.Euler(start + change * x);
            }, 1f, duration).SetTarget(target).OnStartup(() =>
            {
                start = target.localEulerAngles;
                change = new Vector3(Mathf.DeltaAngle(start.x, endValue.x), Mathf.DeltaAngle(start.y, endValue.y),
                    Mathf.DeltaAngle(start.z, endValue.z));
            });
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return DOTween.To(() => target.orthographicSize, x => target.orthographicSize = x, endValue, duration).SetTarget(target);
        }

        private static Tweener SetTarget(this Tweener t, object target)
        {
            t.target = target;
            return t;
        }

        private static Tweener OnStartup(this Tweener t, TweenCallback action)
        {
            t.onStartup = action;
            return t;
        }
    }
}
