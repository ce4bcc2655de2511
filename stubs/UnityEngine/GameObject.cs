// Stand-in for Unity's engine API (UnityEngine.GameObject): components, hierarchy activation, placeholders.
// A placeholder (what Resources.Load gives for a prefab, which is an engine asset and is not here) is a blank object:
// asked for a component it does not hold, it adds it (for an abstract script, the one the prefab is named after); a
// component added to it gets blank placeholders in its null serialized Unity-object fields (a field named ...Prefab:
// an asset outside the scene; of an abstract script: the one Resources/prefabScripts.txt names), empty serialized
// arrays and lists, and blank serializable classes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool isPlaceholder;
        internal bool isAsset;      // a prefab asset (not in the world): no messages run on it; Instantiate's copies are in the world
        Transform transformField;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transformField = rect ? new RectTransform() : new Transform();
            transformField.name = name;
            AttachComponent(transformField);
            live.Add(this);
        }

        internal static List<GameObject> AllLive() { return new List<GameObject>(live); }

        internal static void ResetAll()
        {
            foreach (var go in AllLive()) go.DestroyNow();
            live.Clear();
        }

        public Transform transform { get { return transformField; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public bool activeSelf { get { return activeSelfField; } }

        public bool activeInHierarchy
        {
            get
            {
                return !destroyed && ActiveChain && !transformField.root.gameObject.isAsset;
            }
        }

        // active itself and all its parents (whether or not it is in the world)
        internal bool ActiveChain
        {
            get
            {
                for (var t = transformField; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfField) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (!was && activeInHierarchy) ActivateTree();
            else if (was && !activeInHierarchy) DeactivateTree();
        }

        // runs Awake (once) and OnEnable on the components of an object that has become active in the hierarchy
        internal void ActivateTree()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray()) c.OnBecameActive();
            foreach (var child in transformField.children.ToArray())
                if (child.gameObject.activeSelfField) child.gameObject.ActivateTree();
        }

        internal void DeactivateTree()
        {
            foreach (var c in components.ToArray()) c.OnBecameInactive();
            foreach (var child in transformField.children.ToArray())
                if (child.gameObject.activeSelfField) child.gameObject.DeactivateTree();
        }

        internal void AttachComponent(Component c)
        {
            c.gameObjectField = this;
            c.name = name;
            components.Add(c);
        }

        internal void ReplaceTransform(RectTransform rt)
        {
            var old = transformField;
            rt.gameObjectField = this;
            rt.name = name;
            rt.CopyLocalState(old);
            var p = old.parent;
            int index = p != null ? old.GetSiblingIndex() : 0;
            foreach (var child in old.children.ToArray()) child.AttachTo(rt);
            if (p != null) { old.Detach(); rt.AttachTo(p); rt.SetSiblingIndex(index); }
            components[components.IndexOf(old)] = rt;
            transformField = rt;
            old.destroyed = true;
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) { return AddComponent(type, 0); }

        Component AddComponent(Type type, int placeholderDepth)
        {
            if (type == typeof(Transform)) return null;
            if (type == typeof(RectTransform))
            {
                if (transformField is RectTransform) return null;
                var rt = new RectTransform();
                ReplaceTransform(rt);
                return rt;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (r != null && !r.IsAbstract && GetComponentNoPlaceholder(r) == null) AddComponent(r, placeholderDepth);
            if (type.IsAbstract) return null;
            var c = (Component)CreateInstance(type);
            AttachComponent(c);
            if (isPlaceholder) FillPlaceholderFields(c, placeholderDepth);
            if (activeInHierarchy) c.OnBecameActive();
            return c;
        }

        const int PlaceholderDepth = 8;

        static void FillPlaceholderFields(Component c, int depth)
        {
            foreach (var f in SerializedFields(c.GetType()))
            {
                // of the engine's own components, the serialized references are the m_ fields (a slider's m_FillRect)
                if (f.DeclaringType.Namespace != null && (f.DeclaringType.Namespace.StartsWith("UnityEngine") || f.DeclaringType.Namespace.StartsWith("TMPro"))
                    && !(f.Name.StartsWith("m_") && f.Name != "m_RectTransform" && typeof(Component).IsAssignableFrom(f.FieldType))) continue;
                if (FillBlank(c, f)) continue;
                var prefab = c.GetType().Name + "." + f.Name;
                var fieldType = f.FieldType.IsAbstract ? Resources.RootScript(prefab) ?? EngineStandIn(f.FieldType) : f.FieldType;
                if (fieldType == null || !typeof(Object).IsAssignableFrom(fieldType)) continue;
                if ((Object)f.GetValue(c) != null) continue;
                var ph = Placeholder(fieldType, f.Name, c.transform, depth + 1);
                if (ph == null) continue;
                f.SetValue(c, ph);
                // a prefab's placeholder holds what its view (Resources/<Script>.<field>.prefab) names
                var phObject = ph as GameObject ?? (ph is Component ? ((Component)ph).gameObject : null);
                if (phObject != null && phObject.isAsset) PrefabView.Apply(phObject, prefab);
            }
        }

        // a serialized array or list is never null in Unity: a blank one is empty; so is a serialized field of a
        // serializable class (a UnityEvent): blank
        internal static bool FillBlank(object target, FieldInfo f)
        {
            if (f.GetValue(target) != null) return f.FieldType.IsArray || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>));
            if (f.FieldType.IsArray) { f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0)); return true; }
            if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(target, Activator.CreateInstance(f.FieldType)); return true; }
            if (f.FieldType.IsClass && !f.FieldType.IsAbstract && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !(f.FieldType.Namespace ?? "").StartsWith("System")) { f.SetValue(target, CreateInstance(f.FieldType)); return true; }
            return false;
        }

        // a blank placeholder of the given type: a GameObject, a component on a new blank child object, or a blank asset
        internal static Object Placeholder(Type type, string name, Transform parent, int depth)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (depth > PlaceholderDepth) return null;
                var go = new GameObject(name, true);
                go.isPlaceholder = true;
                // a field that refers to a prefab (bundleElementPrefab) holds an asset, not an object under the script
                if (parent != null && name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0) go.isAsset = true;
                else if (parent != null) go.transform.AttachTo(parent);
                if (type == typeof(GameObject)) return go;
                if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
                return go.AddComponent(type, depth);
            }
            if (type.IsAbstract) return null;
            var asset = (Object)CreateInstance(type);
            asset.name = name;
            return asset;
        }

        internal Component GetComponentNoPlaceholder(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            var c = GetComponentNoPlaceholder(type);
            if (c == null && isPlaceholder && typeof(Component).IsAssignableFrom(type)) c = AddComponent(type.IsAbstract ? ScriptNamedAfter(type, name) ?? EngineStandIn(type) ?? type : type);
            return c;
        }

        // an abstract engine component (Graphic) is held as the first concrete one of its namespace by name (Image)
        static Type EngineStandIn(Type abstractType)
        {
            var ns = abstractType.Namespace ?? "";
            if (!ns.StartsWith("UnityEngine") && !ns.StartsWith("TMPro")) return null;
            Type found = null;
            foreach (var t in abstractType.Assembly.GetTypes())
                if (t.Namespace == abstractType.Namespace && !t.IsAbstract && !t.IsGenericTypeDefinition && abstractType.IsAssignableFrom(t)
                    && (found == null || string.CompareOrdinal(t.Name, found.Name) < 0))
                    found = t;
            return found;
        }

        // a placeholder asked for an abstract script gets the subclass its prefab is named after (UI/MainDialog: MainDialog),
        // or else the one subclass whose name begins with that name (UI/Tutorial/UITutorial: UITutorialDialog); a copy
        // (ShopPanel(Clone)) is named after its prefab
        static Type ScriptNamedAfter(Type baseType, string prefabName)
        {
            if (prefabName.EndsWith("(Clone)")) prefabName = prefabName.Substring(0, prefabName.Length - "(Clone)".Length);
            Type prefixed = null;
            int prefixedCount = 0;
            foreach (var t in baseType.Assembly.GetTypes())
            {
                if (t.IsAbstract || !baseType.IsAssignableFrom(t)) continue;
                if (string.Equals(t.Name, prefabName, StringComparison.OrdinalIgnoreCase)) return t;
                if (t.Name.StartsWith(prefabName)) { prefixed = t; prefixedCount++; }
            }
            return prefixedCount == 1 ? prefixed : null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T && !c.destroyed) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (includeInactive || ActiveChain)
            {
                var own = GetComponentNoPlaceholder(typeof(T));
                if (own != null) return (T)(object)own;
            }
            foreach (var child in transformField.children)
            {
                var found = child.gameObject.GetComponentInChildrenNoPlaceholder<T>(includeInactive);
                if (found != null) return found;
            }
            if (isPlaceholder) return GetComponent<T>();
            return default(T);
        }

        T GetComponentInChildrenNoPlaceholder<T>(bool includeInactive)
        {
            if (includeInactive || ActiveChain)
            {
                var own = GetComponentNoPlaceholder(typeof(T));
                if (own != null) return (T)(object)own;
            }
            foreach (var child in transformField.children)
            {
                var found = child.gameObject.GetComponentInChildrenNoPlaceholder<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !ActiveChain) return;
            foreach (var c in components)
                if (c is T && !c.destroyed) list.Add((T)(object)c);
            foreach (var child in transformField.children) child.gameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transformField; t != null; t = t.parent)
            {
                if (!t.gameObject.ActiveChain) continue;
                var c = t.gameObject.GetComponentNoPlaceholder(typeof(T));
                if (c != null) return (T)(object)c;
            }
            if (isPlaceholder) return GetComponent<T>();
            return default(T);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) DeactivateTree();
            foreach (var child in transformField.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.ToArray()) c.DestroyFromObject();
            if (transformField.parent != null) transformField.Detach();
            destroyed = true;
            live.Remove(this);
        }
    }
}
