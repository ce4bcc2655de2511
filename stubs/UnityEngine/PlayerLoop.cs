// Stand-in for Unity's player loop: the one frame loop that Host and tests drive (Unity itself is not here).
//   PlayerLoop.RunFrames(n) runs n frames; PlayerLoop.Reset() destroys every object and resets Time between tests.
// Each frame: Time.time and Time.deltaTime advance by PlayerLoop.FrameStep; Start for behaviours not yet started;
// Update; coroutines waiting on null / WaitForSeconds (on Time.time) / a finished nested routine resume; OnUpdate listeners (tweens and MEC stand-ins hook here); LateUpdate; OnLateUpdate listeners;
// WaitForEndOfFrame coroutines resume; objects given to Destroy are destroyed (OnDisable, OnDestroy) and drop out.
// Awake (and OnEnable) run when a component is added to an active object or its object becomes active, as in Unity.
// An exception thrown by a message or a coroutine is logged (Debug.LogException) and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float DefaultFrameStep = 1f / 60f;
        public static float FrameStep = DefaultFrameStep;

        public static event Action OnUpdate;
        public static event Action OnLateUpdate;
        public static event Action OnResetWorld;

        internal enum Phase { Start, Update, EndOfFrame }

        static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();

        public static void RunFrames(int frames)
        {
            for (int i = 0; i < frames; i++) RunFrame();
        }

        public static void RunFrame()
        {
            Time.Advance(FrameStep);
            foreach (var c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                SendMessage(mb, "Start");
            }
            foreach (var c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && mb.started && mb.isActiveAndEnabled) SendMessage(mb, "Update");
            }
            StepCoroutines(Phase.Update);
            if (OnUpdate != null) OnUpdate();
            foreach (var c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && mb.started && mb.isActiveAndEnabled) SendMessage(mb, "LateUpdate");
            }
            if (OnLateUpdate != null) OnLateUpdate();
            StepCoroutines(Phase.EndOfFrame);
            RunDestroys();
        }

        public static void Reset()
        {
            GameObject.ResetAll();
            components.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            Time.ResetTime();
            Resources.Clear();
            PlayerPrefs.Reload();
            FrameStep = DefaultFrameStep;
            if (OnResetWorld != null) OnResetWorld();
        }

        // ---- components ----
        internal static void Register(Component c) { components.Add(c); }

        internal static void Unregister(Component c)
        {
            components.Remove(c);
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            mb.StopAllCoroutines();
        }

        // keyed by a value tuple: a KeyValuePair hashes by its type alone and compares by reflection
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = (type, name);
            MethodInfo m;
            if (methodCache.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
            {
                foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1 && !candidate.IsGenericMethodDefinition)
                    {
                        if (m == null || candidate.GetParameters().Length == 0) m = candidate;
                    }
            }
            methodCache[key] = m;
            return m;
        }

        // calls a Unity message (Awake, Start, Update, ...) if the component's class has it
        internal static void SendMessage(Component c, string message)
        {
            var m = FindMethod(c.GetType(), message);
            if (m == null || m.GetParameters().Length != 0) return;
            try
            {
                var result = m.Invoke(c, null);
                var routine = result as IEnumerator;
                var mb = c as MonoBehaviour;
                if (routine != null && mb != null && message == "Start") mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        // a message to the awake components of an active object (and of its active children)
        internal static void SendMessageToObject(GameObject go, string message)
        {
            foreach (var c in go.components.ToArray())
                if (c.awoken && !c.destroyed) SendMessage(c, message);
        }

        internal static void SendMessageInChildren(Transform t, string message)
        {
            if (!t.gameObject.activeInHierarchy) return;
            SendMessageToObject(t.gameObject, message);
            foreach (var child in t.children.ToArray()) SendMessageInChildren(child, message);
        }

        // ---- coroutines ----
        internal static void AddCoroutine(Coroutine co) { coroutines.Add(co); }

        internal static void RemoveCoroutine(Coroutine co) { coroutines.Remove(co); }

        static void StepCoroutines(Phase phase)
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.owner != null && !co.owner.destroyed) co.Step(phase);
        }

        // ---- Destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            var now = Time.time;
            foreach (var pair in pendingDestroys.ToArray())
            {
                if (pair.Value > now) continue;
                pendingDestroys.Remove(pair);
                pair.Key.DestroyNow();
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }

    // a running coroutine: a stack of routines (a yielded IEnumerator runs nested and the outer one waits for it)
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float resumeAt;
        PlayerLoop.Phase waitPhase = PlayerLoop.Phase.Update;
        Coroutine waitFor;
        List<Coroutine> waiters;
        int steppedFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
            PlayerLoop.AddCoroutine(this);
        }

        internal void Stop()
        {
            if (done) return;
            done = true;
            owner.coroutines.Remove(this);
            PlayerLoop.RemoveCoroutine(this);
        }

        // run to the end: the coroutines that waited for it go on at once, as in Unity
        void Finish()
        {
            Stop();
            if (waiters == null) return;
            foreach (var w in waiters)
                if (w.waitFor == this && !w.done && !w.owner.destroyed) w.Step(PlayerLoop.Phase.Start);
        }

        internal void Step(PlayerLoop.Phase phase)
        {
            if (done) return;
            if (phase != PlayerLoop.Phase.Start)
            {
                if (phase != waitPhase) return;
                if (phase == PlayerLoop.Phase.Update && steppedFrame == Time.frameCount) return;
                if (waitFor != null && !waitFor.done) return;
                if (Time.time < resumeAt) return;
            }
            waitFor = null;
            resumeAt = 0f;
            waitPhase = PlayerLoop.Phase.Update;
            steppedFrame = Time.frameCount;
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Stop();
                    Debug.LogException(e);
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Finish(); return; }
                    continue;
                }
                var y = top.Current;
                var nested = y as IEnumerator;
                if (nested != null) { stack.Push(nested); continue; }
                var co = y as Coroutine;
                if (co != null)
                {
                    if (co.done) continue;
                    waitFor = co;
                    if (co.waiters == null) co.waiters = new List<Coroutine>();
                    co.waiters.Add(this);
                    return;
                }
                var wait = y as WaitForSeconds;
                if (wait != null) { resumeAt = Time.time + wait.seconds; return; }
                if (y is WaitForEndOfFrame) { waitPhase = PlayerLoop.Phase.EndOfFrame; return; }
                return;
            }
        }
    }
}
