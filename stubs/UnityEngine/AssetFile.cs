// Stand-in for Unity's serialized prefab and asset files (Unity engine): reads the project's plain text form.
//
// A .prefab file holds one object tree, an .asset file one ScriptableObject:
//   # comment                    blank lines and lines starting with # are skipped
//   object <Name>                the first object line is the root; each depth level is 2 more spaces
//     active = false             a value line directly under an object sets it (active, layer, tag)
//     component <TypeName>       adds the component (one of exactly that type already there, such as
//                                one added by RequireComponent, is reused)
//       <field> = <value>        sets a field (any instance field) or else a writable property of the
//                                component above; <a>.<b> sets b inside the [Serializable] object or
//                                struct in field a (created if null), <list>.<n>.<b> inside item n of a
//                                list or array (which grows to hold it)
//     object <ChildName>         a child of the object above
//   asset <TypeName>             first line of an .asset file; `<field> = <value>` lines follow
//
// Values, read by the type of the field:
//   number (invariant culture), true / false, enum member name, text (the rest of the line, trimmed);
//   res:<path>     Resources.Load(path, field type): for a Component type, that component of the
//                  loaded prefab's root;
//   <child path>   in a prefab, for a GameObject, Transform or Component field: the object at that path
//                  ("a/b") under the component's object, created if missing; a component field gets that
//                  component of it (added if missing; Collider -> BoxCollider);
//   [a, b, c]      a list or array of such values (items of a component list are child paths), or a
//                  struct built by its constructor taking that many numbers (Vector3, Color...).
// Type names are looked up as written in every loaded assembly, then with the UnityEngine namespace.
//
// Then, as a serialized prefab would hold them, every component of a game type (not an engine or UI
// stand-in) has its serialized fields (public or [SerializeField], not readonly or [NonSerialized])
// that are still empty filled: a null list or array becomes empty (so component lists stay empty unless
// the file lists their child paths); a null GameObject, Transform or Component field gets the child
// named after the field (an existing child of that name is reused), carrying that component (added if
// missing, and filled the same way when it is a game type; Collider -> BoxCollider; other abstract
// types stay null); a null [Serializable] class of a game type gets a new instance, filled the same way
// with its objects under a child named after the handle field ("<handle>/<field>"). A type already
// being filled further up is left null, so nesting ends. An .asset gets only the list and handle parts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Reads prefab and asset text into objects kept out of the scene; errors are FormatExceptions naming file and line.</summary>
    internal static class AssetFile
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();

        private sealed class Assignment
        {
            public object target;
            public GameObject owner;
            public string key;
            public string value;
            public int line;
        }

        internal static GameObject ReadPrefab(string text, string source)
        {
            GameObject root = null;
            List<KeyValuePair<int, object>> scopes = new List<KeyValuePair<int, object>>();
            List<Assignment> assignments = new List<Assignment>();
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string body = lines[i].Trim();
                if (body.Length == 0 || body[0] == '#')
                    continue;
                int depth = (lines[i].Length - lines[i].TrimStart().Length) / 2;
                while (scopes.Count > 0 && scopes[scopes.Count - 1].Key >= depth)
                    scopes.RemoveAt(scopes.Count - 1);
                object owner = scopes.Count == 0 ? null : scopes[scopes.Count - 1].Value;
                string word = body.Split(' ')[0];
                string rest = body.Substring(word.Length).Trim();
                if (word == "object" && (owner is GameObject || (owner == null && root == null)))
                {
                    GameObject go = new GameObject(rest, true);
                    if (root == null)
                        root = go;
                    else
                        ((GameObject)owner).transform.AttachChild(go.transform);
                    scopes.Add(new KeyValuePair<int, object>(depth, go));
                }
                else if (word == "component" && owner is GameObject)
                {
                    GameObject go = (GameObject)owner;
                    Type type = FindType(rest);
                    if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                        throw Error(source, i, "unknown component type " + rest);
                    Component c = go.mComponents.Find(x => x.GetType() == type) ?? go.AddComponent(type);
                    scopes.Add(new KeyValuePair<int, object>(depth, c));
                }
                else if (body.IndexOf('=') > 0 && owner != null)
                {
                    int eq = body.IndexOf('=');
                    Component c = owner as Component;
                    assignments.Add(new Assignment
                    {
                        target = owner,
                        owner = (object)c != null ? c.gameObject : (GameObject)owner,
                        key = body.Substring(0, eq).Trim(),
                        value = body.Substring(eq + 1).Trim(),
                        line = i
                    });
                }
                else
                {
                    throw Error(source, i, "unexpected line: " + body);
                }
            }
            if (root == null)
                throw Error(source, 0, "no object");

            // Values are set once the whole tree exists, so they may name children listed later.
            foreach (Assignment a in assignments)
            {
                try
                {
                    if (a.target is GameObject && a.key == "active")
                        ((GameObject)a.target).mActiveSelf = bool.Parse(a.value);
                    else
                        Set(a.target, a.key.Split('.'), 0, a.value, a.owner);
                }
                catch (Exception e)
                {
                    throw Error(source, a.line, e);
                }
            }
            foreach (Component c in root.GetComponentsInChildren<Component>(true))
            {
                if (!Cloner.IsStandIn(c.GetType()))
                    Fill(c, c.gameObject, "", new List<Type> { c.GetType() });
            }
            return root;
        }

        internal static ScriptableObject ReadAsset(string text, string source)
        {
            ScriptableObject asset = null;
            string[] lines = text.Replace("\r", "").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string body = lines[i].Trim();
                if (body.Length == 0 || body[0] == '#')
                    continue;
                if (asset == null)
                {
                    Type type = body.StartsWith("asset ") ? FindType(body.Substring(6).Trim()) : null;
                    if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
                        throw Error(source, i, "expected `asset <ScriptableObject type>`: " + body);
                    asset = ScriptableObject.CreateInstance(type);
                    continue;
                }
                int eq = body.IndexOf('=');
                if (eq <= 0)
                    throw Error(source, i, "expected `<field> = <value>`: " + body);
                try
                {
                    Set(asset, body.Substring(0, eq).Trim().Split('.'), 0, body.Substring(eq + 1).Trim(), null);
                }
                catch (Exception e)
                {
                    throw Error(source, i, e);
                }
            }
            if (asset == null)
                throw Error(source, 0, "no `asset <type>` line");
            Fill(asset, null, "", new List<Type> { asset.GetType() });
            return asset;
        }

        private static FormatException Error(string source, int line, object what)
        {
            Exception e = what as Exception;
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            return new FormatException(source + ":" + (line + 1) + ": " + (e != null ? e.Message : what));
        }

        /// <summary>A type by its name as written, else in UnityEngine, from any loaded assembly.</summary>
        internal static Type FindType(string name)
        {
            Type type;
            if (sTypes.TryGetValue(name, out type))
                return type;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
                if (type != null)
                {
                    sTypes[name] = type;
                    break;
                }
            }
            return type;
        }

        /// <summary>Sets path[i..] inside target to the value; returns target (a grown array is a new one).</summary>
        private static object Set(object target, string[] path, int i, string text, GameObject owner)
        {
            string key = path[i];
            bool last = i == path.Length - 1;
            IList list = target as IList;
            if (list != null)
            {
                int index = int.Parse(key, CultureInfo.InvariantCulture);
                Type itemType = ItemType(target.GetType());
                if (target is Array && index >= list.Count)
                {
                    Array grown = Array.CreateInstance(itemType, index + 1);
                    ((Array)target).CopyTo(grown, 0);
                    list = grown;
                }
                while (list.Count <= index)
                    list.Add(itemType.IsValueType ? Activator.CreateInstance(itemType) : null);
                list[index] = last ? Parse(itemType, text, owner) : Set(list[index] ?? New(itemType), path, i + 1, text, owner);
                return list;
            }
            FieldInfo f = FindField(target.GetType(), key);
            PropertyInfo p = f == null ? target.GetType().GetProperty(key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (f == null && (p == null || !p.CanWrite))
                throw new FormatException("no field or property " + key + " in " + target.GetType().Name);
            Type type = f != null ? f.FieldType : p.PropertyType;
            object value = last ? Parse(type, text, owner) : Set((f != null ? f.GetValue(target) : p.GetValue(target)) ?? New(type), path, i + 1, text, owner);
            if (f != null)
                f.SetValue(target, value);
            else
                p.SetValue(target, value);
            return target;
        }

        private static object Parse(Type type, string text, GameObject owner)
        {
            text = text.Trim();
            if (text.StartsWith("res:") && typeof(Object).IsAssignableFrom(type))
            {
                Object asset = Resources.Load(text.Substring(4).Trim(), type);
                if (asset == null)
                    throw new FormatException("no " + type.Name + " at Resources path " + text.Substring(4).Trim());
                return asset;
            }
            if (type == typeof(string))
                return text;
            if (type == typeof(bool))
                return bool.Parse(text);
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            bool bracketed = text.StartsWith("[") && text.EndsWith("]");
            string[] items = !bracketed ? null : text.Substring(1, text.Length - 2).Trim().Length == 0 ? new string[0] : text.Substring(1, text.Length - 2).Split(',');
            Type itemType = ItemType(type);
            if (itemType != null && bracketed)
            {
                IList list = type.IsArray ? Array.CreateInstance(itemType, items.Length) : (IList)Activator.CreateInstance(type);
                for (int k = 0; k < items.Length; k++)
                {
                    object item = Parse(itemType, items[k], owner);
                    if (type.IsArray)
                        list[k] = item;
                    else
                        list.Add(item);
                }
                return list;
            }
            if (type.IsValueType && bracketed)
            {
                Type[] floats = new Type[items.Length];
                object[] args = new object[items.Length];
                for (int k = 0; k < items.Length; k++)
                {
                    floats[k] = typeof(float);
                    args[k] = float.Parse(items[k], NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                ConstructorInfo ctor = type.GetConstructor(floats);
                if (ctor != null)
                    return ctor.Invoke(args);
            }
            if (owner != null && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                Transform child = Child(owner.transform, text);
                if (type == typeof(GameObject))
                    return child.gameObject;
                Component c = child.GetComponent(type);
                Type add = Concrete(type);
                if (c == null && add == null)
                    throw new FormatException("cannot add abstract " + type.Name + " to " + text);
                return c ?? child.gameObject.AddComponent(add);
            }
            throw new FormatException("cannot read '" + text + "' as " + type.Name);
        }

        /// <summary>Fills the empty serialized fields of a game-type component or handle (see the file header).</summary>
        private static void Fill(object target, GameObject owner, string prefix, List<Type> filling)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object) && !Cloner.IsStandIn(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    if (!Cloner.IsSerialized(f, false))
                        continue;
                    Type type = f.FieldType;
                    object value = f.GetValue(target);
                    Type itemType = ItemType(type);
                    if (itemType != null)
                    {
                        if (value == null)
                            f.SetValue(target, type.IsArray ? Array.CreateInstance(itemType, 0) : Activator.CreateInstance(type));
                    }
                    else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                    {
                        Type add = type == typeof(GameObject) ? type : Concrete(type);
                        if (owner == null || value as Object != null || add == null || filling.Contains(add))
                            continue;
                        Transform child = Child(owner.transform, prefix + f.Name);
                        if (type == typeof(GameObject))
                        {
                            f.SetValue(target, child.gameObject);
                            continue;
                        }
                        Component c = child.GetComponent(type);
                        if (c == null)
                        {
                            c = child.gameObject.AddComponent(add);
                            filling.Add(add);
                            Fill(c, child.gameObject, "", filling);
                            filling.RemoveAt(filling.Count - 1);
                        }
                        f.SetValue(target, c);
                    }
                    else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !Cloner.IsStandIn(type)
                        && (type.Namespace == null || !type.Namespace.StartsWith("System")) && !filling.Contains(type))
                    {
                        if (value == null)
                        {
                            value = New(type);
                            f.SetValue(target, value);
                        }
                        filling.Add(type);
                        Fill(value, owner, prefix + f.Name + "/", filling);
                        filling.RemoveAt(filling.Count - 1);
                    }
                }
            }
        }

        /// <summary>The object at the path under root, creating the missing ones as prefab objects.</summary>
        private static Transform Child(Transform root, string path)
        {
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Transform next = root.mChildren.Find(c => c.name == name);
                if (next == null)
                {
                    next = new GameObject(name, true).transform;
                    root.AttachChild(next);
                }
                root = next;
            }
            return root;
        }

        private static Type Concrete(Type type)
        {
            if (type == typeof(Collider))
                return typeof(BoxCollider);
            return type.IsAbstract ? null : type;
        }

        private static Type ItemType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return type.GetGenericArguments()[0];
            return null;
        }

        private static object New(Type type)
        {
            if (type.IsArray)
                return Array.CreateInstance(type.GetElementType(), 0);
            return type.IsValueType || ItemType(type) != null ? Activator.CreateInstance(type) : Cloner.CreateInstance(type);
        }

        private static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null)
                    return f;
            }
            return null;
        }
    }
}
