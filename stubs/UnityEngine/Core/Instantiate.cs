// Stand-in for the Unity engine (not a rebuild): Object.Instantiate cloning (serialized-field copy, reference remapping).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3 pos, Quaternion rot, bool setPose)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (src == null)
            {
                var copy = original.ShallowClone();
                CopyContainers(copy, copy.GetType(), map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var pairs = new List<(Component, Component)>();
            var root = CopyTree(src, map, pairs);
            foreach (var (a, b) in pairs)
            {
                if (a is MonoBehaviour) CopySerialized(a, b, a.GetType(), typeof(MonoBehaviour), map, 0);
                else CopyContainers(b, b.GetType(), map);
            }
            root.name = src.name + "(Clone)";
            Transform rt = root.transform;
            if (parent != null) { rt.parentT = parent; parent.children.Add(rt); }
            if (setPose) { rt.position = pos; rt.rotation = rot; }
            else if (parent != null && worldSpace) { rt.position = src.transform.position; rt.rotation = src.transform.rotation; }
            root.SetScene(parent != null ? parent.gameObject.sceneData : EngineHost.CreationScene);
            EngineHost.ActivationChanged(root, false);
            return original is Component ? (Object)map[original] : root;
        }

        static GameObject CopyTree(GameObject go, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var ng = new GameObject(go.name, (SceneData)null) { tag = go.tag, layer = go.layer, hideFlags = go.hideFlags };
            ng.active = go.activeSelf;
            Transform st = go.transform, nt = ng.transform;
            nt.localPosition = st.localPosition; nt.localRotation = st.localRotation; nt.localScale = st.localScale;
            map[go] = ng; map[st] = nt;
            foreach (var c in go.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.ShallowClone();
                nc.go = ng; nc.awoken = nc.started = nc.enableSent = false;
                if (nc is Behaviour nb) nb.enabled = ((Behaviour)c).enabled;
                ng.components.Add(nc);
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (var child in st.children)
            {
                var cg = CopyTree(child.gameObject, map, pairs);
                cg.transform.parentT = nt;
                nt.children.Add(cg.transform);
            }
            return ng;
        }

        // Engine-made components and assets: every field was copied; give them their own arrays/lists and remap references.
        static void CopyContainers(object o, Type type, Dictionary<object, object> map)
        {
            for (var t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                {
                    object v = f.GetValue(o);
                    if (v is Object u && map.TryGetValue(u, out var m)) f.SetValue(o, m);
                    else if (v is Array a && a.Rank == 1) { var n = (Array)a.Clone(); for (int i = 0; i < n.Length; i++) if (n.GetValue(i) is Object e && map.TryGetValue(e, out var me)) n.SetValue(me, i); f.SetValue(o, n); }
                    else if (v is IList l && IsList(v.GetType())) { var n = (IList)Activator.CreateInstance(v.GetType()); foreach (var e in l) n.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e); f.SetValue(o, n); }
                }
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static void CopySerialized(object from, object to, Type type, Type stop, Dictionary<object, object> map, int depth)
        {
            foreach (var f in SerializedFields(type, stop)) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        static FieldInfo[] SerializedFields(Type type, Type stop)
        {
            if (serialized.TryGetValue(type, out var r)) return r;
            var l = new List<FieldInfo>();
            for (var t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsInitOnly && !f.IsNotSerialized && IsSerializable(f.FieldType, 0)
                        && (f.IsPublic || Array.Exists(f.GetCustomAttributes(true), a => a.GetType().Name == "SerializeField")))
                        l.Add(f);
            return serialized[type] = l.ToArray();
        }

        static bool IsSerializable(Type t, int nesting)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return nesting == 0 && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), 1);
            if (IsList(t)) return nesting == 0 && IsSerializable(t.GetGenericArguments()[0], 1);
            // Interface, abstract and object-typed fields are never copied here, even when marked
            // SerializeReference, which Unity does serialize. Such fields in a clone keep the
            // values its constructor gives them.
            if (t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t) || t == typeof(object)) return false;
            return t.Namespace == "UnityEngine" || (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string) return v;
            if (v is Array a)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return n;
            }
            if (IsList(t))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) n.Add(CopyValue(e, map, depth));
                return n;
            }
            if (t.Namespace == "UnityEngine") return t.IsValueType ? v : memberwise.Invoke(v, null);
            if (depth > 7) return null;
            object copy = t.IsValueType ? v : New(t);
            CopySerialized(v, copy, t, typeof(object), map, depth + 1);
            return copy;
        }

        static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }
    }
}
