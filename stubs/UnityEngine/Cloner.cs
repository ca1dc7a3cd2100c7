// Stand-in for the engine's Instantiate: copies a GameObject tree with its components, their
// public and [SerializeField] fields (all fields of the engine's own components), and points
// references inside the copied tree at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            copy.transform.Link(parent);
            if (copy.activeInHierarchy) Host.ActiveChanged(copy, true);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true) { activeSelfValue = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.owner = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map).transform.Link(copy.transform);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Cloner).Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    // UnityEvent fields are skipped, so a copy keeps the fresh event its
                    // constructor made, where Unity copies an event's persistent listeners.
                    if (f.IsInitOnly || f.IsNotSerialized || typeof(UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !((f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))) continue;
                    if (engine && (f.FieldType == typeof(List<Transform>) || f.Name == "parentValue")) continue;
                    f.SetValue(to, Map(f.GetValue(from), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            // Fields of the game's own [Serializable] classes and structs fail this test and keep
            // their constructor values, while Unity copies them.
            return t.IsValueType && t.Namespace == "UnityEngine";
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Map(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>Serialized string fields start empty, not null, as the engine gives them.</summary>
        internal static void EmptyStrings(Component c)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (f.FieldType == typeof(string) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null)
                        f.SetValue(c, string.Empty);
        }
    }
}
