// Stand-in for Unity's engine API (UnityEngine.Animator): an animator controller's states, as a prefab's view gives
// them (see PrefabView), a line each in m_States: "<parameter>=<true|false> <clip> <seconds> [<event>]", or for a
// trigger "<trigger> <clip> <seconds> [<event>]". Setting the parameter so plays the clip (nothing moves: art is
// blank); when it has run its seconds (at the animator's speed, while the animator is enabled and active), the event,
// a method name, is sent to the scripts on the animator's object, as a clip's animation event. A parameter no state
// names is only kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public sealed class Animator : Behaviour
    {
        [SerializeField]
        string[] m_States = new string[0];

        [NonSerialized]
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized]
        string[] playing;
        [NonSerialized]
        float played;
        [NonSerialized]
        Action tick;

        public float speed { get; set; } = 1f;
        public AnimatorCullingMode cullingMode { get; set; }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Play(name + "=" + (value ? "true" : "false"));
        }

        public void SetTrigger(string name) { Play(name); }

        void Play(string condition)
        {
            foreach (var state in m_States)
            {
                var parts = state.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3 || parts[0] != condition) continue;
                playing = parts;
                played = 0f;
                if (tick == null)
                {
                    tick = Tick;
                    PlayerLoop.OnUpdate += tick;
                }
                return;
            }
        }

        void Tick()
        {
            if (destroyed || playing == null)
            {
                PlayerLoop.OnUpdate -= tick;
                tick = null;
                return;
            }
            if (!isActiveAndEnabled) return;
            played += Time.deltaTime * speed;
            if (played < float.Parse(playing[2], System.Globalization.CultureInfo.InvariantCulture)) return;
            var clip = playing;
            playing = null;
            if (clip.Length < 4) return;
            foreach (var c in gameObject.GetComponents<MonoBehaviour>()) PlayerLoop.SendMessage(c, clip[3]);
        }
    }
}
