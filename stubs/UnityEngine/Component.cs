// Stand-in for Unity's engine API (UnityEngine.Component, Behaviour, MonoBehaviour): lifecycle messages found by name
// and run by PlayerLoop (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectField;
        internal bool awoken;

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField != null ? gameObjectField.transform : null; } }

        /// <summary>
        /// On a placeholder object this adds a missing component instead of giving null, as Unity
        /// would.
        /// </summary>
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool TryGetComponent<T>(out T component) { return gameObject.TryGetComponent(out component); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        // the object became active in the hierarchy (or the component was added to an active object)
        internal virtual void OnBecameActive()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                PlayerLoop.Register(this);
                PlayerLoop.SendMessage(this, "Awake");
            }
        }

        internal virtual void OnBecameInactive() { }

        // destroyed with its object, or on its own
        internal void DestroyFromObject()
        {
            if (destroyed) return;
            OnBecameInactive();
            if (awoken) PlayerLoop.SendMessage(this, "OnDestroy");
            destroyed = true;
            PlayerLoop.Unregister(this);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            DestroyFromObject();
            if (gameObjectField != null) gameObjectField.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        internal bool enableSent;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (!awoken || destroyed || !gameObject.activeInHierarchy) return;
                if (value) SendEnable();
                else SendDisable();
            }
        }

        public bool isActiveAndEnabled { get { return enabledField && awoken && !destroyed && gameObject.activeInHierarchy; } }

        internal override void OnBecameActive()
        {
            base.OnBecameActive();
            if (!destroyed && enabledField && gameObject.activeInHierarchy) SendEnable();
        }

        internal override void OnBecameInactive()
        {
            SendDisable();
            var mb = this as MonoBehaviour;
            if (mb != null) mb.StopAllCoroutines();
        }

        void SendEnable()
        {
            if (enableSent) return;
            enableSent = true;
            PlayerLoop.SendMessage(this, "OnEnable");
        }

        void SendDisable()
        {
            if (!enableSent) return;
            enableSent = false;
            PlayerLoop.SendMessage(this, "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (destroyed || gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step(PlayerLoop.Phase.Start);
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToArray()) co.Stop();
        }

    }
}
