// Stand-in for Unity's Instantiate (Unity engine): copies a hierarchy or asset the way serialization would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Clones a game object hierarchy with its components, or a single asset. Fields are copied as
    /// Unity serializes them: public or [SerializeField] fields of game types, every field of the
    /// stand-in types, never [NonSerialized] or readonly ones. References to objects inside the
    /// cloned hierarchy point to their copies; lists, arrays and [Serializable] classes are copied.
    /// </summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original)
        {
            return Clone(original, null, null);
        }

        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, (Vector3?)position, (Quaternion?)rotation);
        }

        private static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component)
                source = ((Component)original).gameObject;
            if ((object)source == null)
            {
                Object asset = (Object)CreateInstance(original.GetType());
                map[original] = asset;
                CopyFields(original, asset, map);
                asset.name = original.name + "(Clone)";
                return asset;
            }

            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map);
            }
            if (copy.activeInHierarchy)
                EngineLoop.ActivationChanged(copy, true);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.mActiveSelf = source.mActiveSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.mComponents)
            {
                if (c is Transform || c.mDestroyed)
                    continue;
                Component nc = (Component)CreateInstance(c.GetType());
                copy.Attach(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.mChildren)
                copy.transform.AttachChild(CloneTree(child.gameObject, map).transform);
            return copy;
        }

        internal static object CreateInstance(Type type)
        {
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        internal static bool IsStandIn(Type type)
        {
            return type.Assembly == typeof(Object).Assembly || type.Assembly.GetName().Name == "NGUI";
        }

        /// <summary>Whether Unity would serialize the instance field (stand-in types: any field not excluded).</summary>
        internal static bool IsSerialized(FieldInfo f, bool standIn)
        {
            if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                return false;
            return standIn || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour))
                    continue;
                bool standIn = IsStandIn(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f, standIn))
                        continue;
                    object copy;
                    if (TryCopyValue(f.GetValue(source), standIn, map, out copy))
                        f.SetValue(target, copy);
                }
            }
        }

        private static bool TryCopyValue(object value, bool standIn, Dictionary<object, object> map, out object copy)
        {
            copy = value;
            // A null [Serializable] class field stays null in this stub, while Unity's serializer
            // gives such a field a new instance of the field's type.
            if (value == null || value is string || value.GetType().IsValueType)
                return true;
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                copy = mapped;
                return true;
            }
            if (value is Object)
                return true;
            Type type = value.GetType();
            Delegate d = value as Delegate;
            if (d != null)
            {
                // Only a single method on an engine object survives, re-aimed at the copy when it is inside.
                if (!standIn || d.GetInvocationList().Length != 1 || !(d.Target is Object))
                    return false;
                if (map.TryGetValue(d.Target, out mapped))
                    copy = Delegate.CreateDelegate(type, mapped, d.Method);
                return true;
            }
            if (value is Array)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(type.GetElementType(), source.Length);
                map[value] = array;
                for (int i = 0; i < source.Length; i++)
                {
                    object element;
                    if (TryCopyValue(source.GetValue(i), standIn, map, out element))
                        array.SetValue(element, i);
                }
                copy = array;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                map[value] = list;
                foreach (object item in (IList)value)
                {
                    object element;
                    list.Add(TryCopyValue(item, standIn, map, out element) ? element : null);
                }
                copy = list;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
            {
                // The copy keeps the value's own runtime type, and the map makes two fields that
                // shared one instance share one copy. Unity's serializer without
                // [SerializeReference] writes such classes inline by the field's declared type, so
                // a subclass is cut back to that type and shared instances become separate copies.
                copy = CreateInstance(type);
                map[value] = copy;
                CopyFields(value, copy, map);
                return true;
            }
            // Other reference types are not serialized: game types keep the copy's own value,
            // stand-in state is shared.
            return standIn;
        }
    }
}
