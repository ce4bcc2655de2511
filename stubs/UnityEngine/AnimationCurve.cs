// Stand-in for Unity's engine API (UnityEngine.AnimationCurve, Keyframe): a Hermite curve through its keys, with
// the pre/post wrap modes Once/Clamp/ClampForever (hold the end value), Loop and PingPong.
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        /// <summary>
        /// This is a public field, so writing into one element changes the curve, unlike Unity,
        /// whose keys property returns a copy that must be assigned back.
        /// </summary>
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (keys.Length == 1) return keys[0].value;
            float start = keys[0].time, end = keys[keys.Length - 1].time, length = end - start;
            if (length > 0f && (time < start || time > end))
            {
                var mode = time < start ? preWrapMode : postWrapMode;
                if (mode == WrapMode.Loop) time = start + Mathf.Repeat(time - start, length);
                else if (mode == WrapMode.PingPong) time = start + Mathf.PingPong(time - start, length);
                else time = Mathf.Clamp(time, start, end);
            }
            if (time <= start) return keys[0].value;
            if (time >= end) return keys[keys.Length - 1].value;
            int i = 1;
            while (keys[i].time < time) i++;
            var a = keys[i - 1];
            var b = keys[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * a.outTangent * dt
                 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * b.inTangent * dt;
        }
    }
}

// namespaces that files name in a using and take nothing from
namespace UnityEngine.Assertions { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Serialization { }
