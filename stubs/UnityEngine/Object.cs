// Stand-in for Unity's engine API (UnityEngine.Object): Unity's == null for destroyed objects, Instantiate, Destroy.
// Instantiate copies an object with its children and components the way Unity's serializer does: serialized fields
// (public or [SerializeField], not [NonSerialized]; in stand-in types of UnityEngine*/TMPro every field that is not
// [NonSerialized]) are copied deeply (arrays, List<T>, [Serializable] classes); references to the copied object's own
// children and components are remapped to the copies; other fields keep the values the constructor gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextInstanceId = 1;
        readonly int instanceId = nextInstanceId++;
        internal bool destroyed;
        string objectName = "";

        public string name
        {
            get { var c = this as Component; return c != null && c.gameObjectField != null ? c.gameObjectField.name : objectName; }
            set { var c = this as Component; if (c != null && c.gameObjectField != null) c.gameObjectField.name = value; else objectName = value; }
        }

        public int GetInstanceID() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other)
        {
            var o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return CompareBaseObjects(this, o);
        }

        public override int GetHashCode() { return instanceId; }

        static bool IsNullOrDestroyed(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        static bool CompareBaseObjects(Object a, Object b)
        {
            bool aNull = IsNullOrDestroyed(a), bNull = IsNullOrDestroyed(b);
            // Two distinct destroyed objects compare equal here, since both count as null; Unity
            // compares instance IDs once neither reference is null, so it gives false for them and
            // true only for the same object.
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) { return CompareBaseObjects(a, b); }
        public static bool operator !=(Object a, Object b) { return !CompareBaseObjects(a, b); }
        public static implicit operator bool(Object o) { return !IsNullOrDestroyed(o); }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNullOrDestroyed(obj)) return;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            PlayerLoop.ScheduleDestroy(obj, t);
        }

        internal virtual void DestroyNow() { destroyed = true; }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return (T)Instantiate((Object)original, parent, instantiateInWorldSpace);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Clone(original, parent, instantiateInWorldSpace, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, null, true, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Clone(original, parent, true, position, rotation);
        }

        static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (IsNullOrDestroyed(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (sourceGo == null)
            {
                // an asset (Material, Mesh, ScriptableObject, ...): a copy of its serialized fields (a material: of its properties)
                var copy = original is Material ? new Material((Material)original) : (Object)CreateInstance(original.GetType());
                var map0 = new Dictionary<Object, Object> { { original, copy } };
                CopySerializedFields(original, copy, map0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var rootCopy = CloneTree(sourceGo, map);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopySerializedFields(pair.Key, pair.Value, map);
            rootCopy.name = sourceGo.name + "(Clone)";
            var t = rootCopy.transform;
            if (sourceGo.transform.parent != null && (parent == null || worldSpace))
            {
                // the copy starts where the original is in the world
                t.position = sourceGo.transform.position;
                t.rotation = sourceGo.transform.rotation;
            }
            if (parent != null) t.SetParent(parent, worldSpace);
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            rootCopy.ActivateTree();
            return original is GameObject ? (Object)rootCopy : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform);
            go.activeSelfField = source.activeSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            go.isPlaceholder = source.isPlaceholder;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyLocalState(source.transform);
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)CreateInstance(c.GetType());
                copy.name = source.name;
                go.AttachComponent(copy);
                var b = c as Behaviour;
                if (b != null) ((Behaviour)copy).enabledField = b.enabledField;
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                if (child.gameObject.destroyed) continue;
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.AttachTo(go.transform);
            }
            return go;
        }

        // with its parameterless constructor, or (a serialized class without one) blank, as Unity's serializer does
        internal static object CreateInstance(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }

        // ---- serialized copy ----
        static readonly Dictionary<Type, List<FieldInfo>> serializedFieldsCache = new Dictionary<Type, List<FieldInfo>>();

        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> list;
            if (serializedFieldsCache.TryGetValue(type, out list)) return list;
            list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
                bool standIn = t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("TMPro"));
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (f.IsPublic || standIn || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            }
            serializedFieldsCache[type] = list;
            return list;
        }

        static void CopySerializedFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(source.GetType()))
            {
                object value;
                if (TryCopyValue(f.GetValue(source), f.FieldType, map, 0, out value)) f.SetValue(target, value);
            }
        }

        static bool TryCopyValue(object value, Type declared, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = null;
            // A null value is copied as null here; Unity's serializer keeps no null in a field of
            // a [Serializable] class type and gives the copy a new instance of that class instead.
            if (value == null) return !typeof(Delegate).IsAssignableFrom(declared);
            var type = value.GetType();
            var uo = value as Object;
            if (uo != null)
            {
                Object mapped;
                result = map.TryGetValue(uo, out mapped) ? mapped : uo;
                return true;
            }
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal) { result = value; return true; }
            if (depth > 10 || value is Delegate) return false;
            if (type.IsArray)
            {
                var src = (Array)value;
                var arr = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e;
                    if (TryCopyValue(src.GetValue(i), type.GetElementType(), map, depth + 1, out e)) arr.SetValue(e, i);
                }
                result = arr;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                var elementType = type.GetGenericArguments()[0];
                foreach (var item in (IList)value)
                {
                    object e;
                    list.Add(TryCopyValue(item, elementType, map, depth + 1, out e) ? e : null);
                }
                result = list;
                return true;
            }
            // Any struct is copied field by field here, marked [Serializable] or not; Unity
            // serializes a custom struct only with [Serializable], so without it that field of the
            // copy is not written.
            if (type.IsValueType || type.IsDefined(typeof(SerializableAttribute), false))
            {
                var copy = type.IsValueType ? value : CreateInstance(type);
                if (type.IsValueType && (type.Namespace == "UnityEngine" || type.IsPrimitive)) { result = value; return true; }
                // Every field not marked [NonSerialized] is copied here, private and readonly ones
                // included; Unity copies only public or [SerializeField] fields of a nested class
                // and leaves the rest as the constructor set them.
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsNotSerialized) continue;
                    object e;
                    if (TryCopyValue(f.GetValue(value), f.FieldType, map, depth + 1, out e)) f.SetValue(copy, e);
                }
                result = copy;
                return true;
            }
            return false;
        }
    }
}
