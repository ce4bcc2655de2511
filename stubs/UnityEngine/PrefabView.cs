// Stand-in for what a Unity prefab asset holds (the prefab files are engine assets and are not here): a prefab's
// content, written by hand from the code that reads it, as one plain text file per prefab in Resources/, read when
// the engine stand-in makes the prefab's placeholder (Resources.Load, or a placeholder for a serialized field that
// refers to a prefab). Art stays blank.
//
// The file: Resources/<path>.prefab for Resources.Load("<path>") (UI/Panel/MenuBar: Resources/UI/Panel/MenuBar.prefab);
// for a prefab that a serialized field refers to, Resources/<Script>.<field>.prefab (BattleHud.sideUIControlPrefab).
// One line each, applied in order to the placeholder; '#' starts a comment line. <object> is a child's path under the
// prefab's root (a/b), or '.' for the root; a missing object is made (blank, active). <Script> is a component's class
// name (MenuButton, Button, TMP_InputField, Animator); the object holds it (added if missing; its null references
// become blank placeholders, a blank child named after the field, so a later line can name that child by its path;
// pointed at another object, the field's blank child goes).
//   <object> <Script>                           the object holds the script
//   <object> inactive                           the object starts inactive
//   <object> <Script>.<field>[.<field>] = <value>
//       a serialized field (through fields that hold an object or a serializable class) gets the value, by its type:
//       an enum value's name; a number; true/false; a string (the rest of the line); a colour #RRGGBB or #RRGGBBAA;
//       a reference to an object of the prefab by its path ('.' the root: the object, its transform, or its component
//       of the field's type), or none (a reference the prefab leaves empty); another asset (a clip, a font) by a name:
//       a blank asset of the field's type so named;
//       an array or list: its items, separated by commas (nothing after '=': empty).
// A ToggleButton's group is its m_Group field; an Animator's clips are its m_States lines (see Animator); a TMP font
// asset's characters are its m_CharacterRanges (see TMP_FontAsset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class PrefabView
    {
        // applies the view file of the prefab (by its path or <Script>.<field>) to its placeholder, if there is one
        internal static void Apply(GameObject root, string prefab)
        {
            var file = Resources.FindView(prefab);
            if (file == null) return;
            var lines = File.ReadAllLines(file);
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                try
                {
                    ApplyLine(root, line);
                }
                catch (Exception e)
                {
                    throw new FormatException(file + ":" + (i + 1) + ": " + e.Message, e);
                }
            }
        }

        static void ApplyLine(GameObject root, string line)
        {
            string value = null;
            int eq = line.IndexOf(" =", StringComparison.Ordinal);
            if (eq >= 0)
            {
                value = line.Substring(eq + 2).Trim();
                line = line.Substring(0, eq).Trim();
            }
            var parts = line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2) throw new FormatException("expected '<object> <Script>[.<field>] [= <value>]'");
            var go = ObjectAt(root, parts[0]);
            if (parts[1] == "inactive" && value == null)
            {
                go.SetActive(false);
                return;
            }
            var names = parts[1].Split('.');
            object target = go.GetComponent(ScriptType(names[0]));
            if (names.Length == 1)
            {
                if (value != null) throw new FormatException("a value needs a field");
                return;
            }
            if (value == null) throw new FormatException("a field needs '= <value>'");
            for (int n = 1; n < names.Length; n++)
            {
                var field = Field(target.GetType(), names[n]);
                if (n == names.Length - 1)
                {
                    var old = field.GetValue(target) as Object;
                    var set = Value(value, field.FieldType, root);
                    field.SetValue(target, set);
                    DropPlaceholder(target as Component, field.Name, old, set as Object);
                    break;
                }
                target = field.GetValue(target);
                if (target == null || (target is Object && (Object)target == null)) throw new FormatException(names[n] + " holds nothing");
            }
        }

        // a reference's blank placeholder (the child named after the field) goes when the field is pointed elsewhere
        static void DropPlaceholder(Component script, string field, Object old, Object set)
        {
            var oldObject = old as GameObject ?? (old is Component ? ((Component)old).gameObject : null);
            if (script == null || oldObject == null || !oldObject.isPlaceholder || oldObject.name != field || oldObject.transform.parent != script.transform) return;
            var setObject = set as GameObject ?? (set is Component ? ((Component)set).gameObject : null);
            for (var t = setObject != null ? setObject.transform : null; t != null; t = t.parent)
                if (t == oldObject.transform) return;
            oldObject.DestroyNow();
        }

        // the object at the path under the root, made blank where missing
        static GameObject ObjectAt(GameObject root, string path)
        {
            var go = root;
            if (path == ".") return go;
            foreach (var name in path.Split('/'))
            {
                GameObject child = null;
                foreach (var t in go.transform.children)
                    if (t.gameObject.name == name && !t.gameObject.destroyed) { child = t.gameObject; break; }
                if (child == null)
                {
                    child = new GameObject(name, true);
                    child.isPlaceholder = true;
                    child.transform.AttachTo(go.transform);
                }
                go = child;
            }
            return go;
        }

        static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>();

        // a component class by its name (a script of the game before an engine class of the same name)
        static Type ScriptType(string name)
        {
            Type found;
            if (scripts.TryGetValue(name, out found)) return found;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types)
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t) && (found == null || t.Namespace == null)) found = t;
            }
            if (found == null) throw new FormatException("no script " + name);
            scripts[name] = found;
            return found;
        }

        static FieldInfo Field(Type type, string name)
        {
            foreach (var f in Object.SerializedFields(type))
                if (f.Name == name) return f;
            throw new FormatException(type.Name + " has no serialized field " + name);
        }

        static object Value(string text, Type type, GameObject root)
        {
            var isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (type.IsArray || isList)
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = new List<object>();
                if (text.Length > 0)
                    foreach (var item in text.Split(','))
                        items.Add(Value(item.Trim(), elementType, root));
                if (isList)
                {
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (var item in items) list.Add(item);
                    return list;
                }
                var array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            if (text == "none" && typeof(Object).IsAssignableFrom(type)) return null;
            if (type == typeof(GameObject)) return ObjectAt(root, text);
            if (typeof(Component).IsAssignableFrom(type)) return ObjectAt(root, text).GetComponent(type);
            if (typeof(Object).IsAssignableFrom(type)) return BlankAsset(type, text);
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(string)) return text;
            if (type == typeof(Color)) return ParseColour(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        // an asset that is not here (a clip, a font): blank, with its name, empty lists and blank serializable classes
        static Object BlankAsset(Type type, string name)
        {
            if (type.IsAbstract) throw new FormatException("no asset of the abstract type " + type.Name);
            var asset = (Object)Object.CreateInstance(type);
            asset.name = name;
            foreach (var f in Object.SerializedFields(type)) GameObject.FillBlank(asset, f);
            return asset;
        }

        static Color ParseColour(string text)
        {
            if (!text.StartsWith("#") || (text.Length != 7 && text.Length != 9)) throw new FormatException("a colour is #RRGGBB or #RRGGBBAA");
            Func<int, float> channel = i => int.Parse(text.Substring(i, 2), NumberStyles.HexNumber) / 255f;
            return new Color(channel(1), channel(3), channel(5), text.Length == 9 ? channel(7) : 1f);
        }
    }
}
