// Stand-in for the Unity engine (not a rebuild): UnityEngine.Object (identity, destroyed-is-null, Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Object
    {
        static int nextId;
        internal int instanceId = ++nextId;
        internal bool destroyed, destroyQueued;
        string objName;

        public string name
        {
            get => this is Component c && (object)c.gameObject != null ? c.gameObject.name : objName;
            set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else objName = value; }
        }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => instanceId;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => instanceId;
        public override bool Equals(object other) => (other == null || other is Object) && Same(this, other as Object);

        static bool Same(Object a, Object b)
        {
            bool an = (object)a == null, bn = (object)b == null;
            if (an && bn) return true;
            if (bn) return a.destroyed;
            if (an) return b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        internal Object ShallowClone() { var o = (Object)MemberwiseClone(); o.instanceId = ++nextId; o.destroyed = o.destroyQueued = false; return o; }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!obj || obj.destroyQueued || !Destroyable(obj, false)) return;
            EngineHost.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj && Destroyable(obj, allowDestroyingAssets)) EngineHost.DestroyNow(obj);
        }
        static bool Destroyable(Object obj, bool assetsToo)
        {
            GameObject owner = obj as GameObject ?? (obj as Component)?.gameObject;
            string error = obj is Transform ? "Destroying the transform component is not permitted. Destroy the GameObject instead."
                : !assetsToo && (object)owner != null && owner.sceneData == null ? "Destroying assets is not permitted to avoid data loss." : null;
            if (error != null) Debug.LogError(error);
            return error == null;
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This stub moves the whole root hierarchy of a child object into the
            // DontDestroyOnLoad scene. Unity logs a warning instead and does not apply
            // DontDestroyOnLoad when the target is not a root GameObject or a component on one.
            if (go && go.sceneData != null) go.transform.root.gameObject.SetScene(SceneData.DontDestroy);
        }

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, default, default, false);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, default, default, false);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Cloner.Clone(original, parent, instantiateInWorldSpace, default, default, false);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, true, position, rotation, true);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Clone(original, parent, true, position, rotation, true);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) { var a = FindAll(type); return a.Length > 0 ? a[0] : null; }
        public static T[] FindObjectsOfType<T>() where T : Object { var a = FindAll(typeof(T)); var r = new T[a.Length]; Array.Copy(a, r, a.Length); return r; }
        public static Object[] FindObjectsOfType(Type type) => (Object[])FindAll(type).Clone();

        // Cached per type until anything changes in the scene graph (EngineHost.version).
        static readonly Dictionary<Type, (int version, Object[] found)> findCache = new Dictionary<Type, (int, Object[])>();
        static Object[] FindAll(Type type)
        {
            if (findCache.TryGetValue(type, out var hit) && hit.version == EngineHost.version) return hit.found;
            var l = new List<Object>();
            foreach (var go in EngineHost.Objects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) l.Add(go);
                foreach (var c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) l.Add(c);
            }
            var found = l.ToArray();
            findCache[type] = (EngineHost.version, found);
            return found;
        }
    }
}
