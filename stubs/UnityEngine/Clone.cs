// Stand-in for the Unity engine: Object.Instantiate (deep copy of a hierarchy as Unity's serializer does it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static Object Instantiate(Object original)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.go;
            if (srcGo == null)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component src, Component dst)>();
            var created = new List<GameObject>();
            var root = CreateTree(srcGo, null, map, pairs, created);
            root.name = srcGo.name + "(Clone)";

            foreach (var (src, dst) in pairs) CopyFields(src, dst, src.GetType(), map);

            var rt = root.tr;
            rt.localPosition = srcGo.tr.position;
            rt.localRotation = srcGo.tr.rotation;
            rt.localScale = srcGo.tr.lossyScale;
            Engine.Instantiated(root, created);
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CreateTree(GameObject src, Transform parent, Dictionary<object, object> map,
            List<(Component, Component)> pairs, List<GameObject> created)
        {
            var g = new GameObject(src.name);
            created.Add(g);
            g.activeSelfField = src.activeSelfField;
            g.tag = src.tag;
            map[src] = g;
            if (src.tr.GetType() != g.tr.GetType()) g.AddComponentRaw(src.tr.GetType());
            g.tr.CopyFrom(src.tr);
            map[src.tr] = g.tr;
            if (parent != null)
            {
                g.tr.parentTr = parent;
                parent.children.Add(g.tr);
                g.sceneData = null;
            }
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = g.AddComponentRaw(c.GetType());
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (var ch in src.tr.children) CreateTree(ch.go, g.tr, map, pairs, created);
            return g;
        }

        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map, int depth = 0)
        {
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == engine;
                if (t == typeof(Component) || t == typeof(MonoBehaviour)) continue;
                foreach (var f in t.GetFields(Fields))
                {
                    if (engineType ? f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) : !Serialized(f)) continue;
                    f.SetValue(dst, Copy(f.GetValue(src), map, depth));
                }
            }
        }

        static bool Serialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
            && SerializableType(f.FieldType);

        static bool SerializableType(Type t)
        {
            // An array or list whose elements are themselves arrays or lists passes here when the
            // innermost element type does, unlike Unity, whose serializer skips such nested
            // collections.
            if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsGenericType || t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return typeof(UnityEventBase).IsAssignableFrom(t);
            return t.Assembly == engine ? t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) : t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            switch (v)
            {
                // A null field stays null in the copy, whereas Unity's serializer gives a null
                // serialized string, array, list or [Serializable] class field an empty string, an
                // empty collection or a new instance.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string: return v;
                case UnityEventBase e: return e.CloneFor(map);
                case Array a:
                {
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map, depth), i);
                    return na;
                }
            }
            var t = v.GetType();
            if (t.IsValueType) return v;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) nl.Add(Copy(x, map, depth));
                return nl;
            }
            if (v is IDictionary d)
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry x in d) nd[x.Key] = x.Value;
                return nd;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && depth < 10 && !typeof(Delegate).IsAssignableFrom(t))
            {
                var n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                ctor?.Invoke(n, null);
                CopyFields(v, n, t, map, depth + 1);
                return n;
            }
            return v;
        }
    }
}
