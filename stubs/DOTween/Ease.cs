// Stands in for DOTween's Ease, LoopType and EaseManager (DG.Tweening): the eases src names, with DOTween's numbers
// (Ease is a serialized field of animation keys), and their curves.
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset = 0,
        Linear = 1,
        OutSine = 3,
        InOutSine = 4,
        OutQuad = 6,
        OutCubic = 9
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    internal static class EaseManager
    {
        // Unset falls back to DOTween's default ease, OutQuad.
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2.0);
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutCubic:
                    t -= 1f;
                    return t * t * t + 1f;
                default:
                    return -t * (t - 2f);
            }
        }
    }
}
