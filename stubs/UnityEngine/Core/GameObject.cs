// Stand-in for the Unity engine (not a rebuild): GameObject (components, activation, lookup, messages).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneData sceneData;
        internal bool active = true, registered;
        Transform tr;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, EngineHost.CreationScene) { }
        public GameObject(string name, params Type[] components) : this(name) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, SceneData scene)
        {
            this.name = name;
            tr = new Transform();
            tr.gameObject = this;
            this.components.Add(tr);
            SetScene(scene);
        }

        public GameObject gameObject => this;
        public Transform transform => tr;
        /// <summary>
        /// Any string is accepted as a tag here, and CompareTag only compares strings. Unity throws
        /// a UnityException when a tag that is not defined in the Tag Manager is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as the layer in this stub. Unity accepts only layers 0 to 31 and logs
        /// an error for any other value.
        /// </summary>
        public int layer { get; set; }
        public Scene scene => new Scene(sceneData);
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (tr.parentT is null || tr.parentT.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;

        internal void SetScene(SceneData s)
        {
            if (!registered && s != null && !destroyed) { registered = true; EngineHost.Register(this); }
            sceneData = s;
            EngineHost.version++;
            foreach (Transform c in tr.children) c.gameObject.SetScene(s);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            EngineHost.version++;
            EngineHost.ActivationChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return tr;
            foreach (var a in type.GetCustomAttributes(true))
                if (a.GetType().Name == "RequireComponent")
                    foreach (var f in a.GetType().GetFields())
                        if (f.GetValue(a) is Type req && GetComponent(req) == null) AddComponent(req);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            EngineHost.version++;
            if (sceneData != null && activeInHierarchy) EngineHost.Awaken(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) { foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c; return null; }
        public T[] GetComponents<T>() => Collect<T>(false, false, false);
        public Component[] GetComponents(Type type) => Array.ConvertAll(Collect<object>(false, false, false, type), o => (Component)o);
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) { var a = Collect<T>(true, false, includeInactive); return a.Length > 0 ? a[0] : default; }
        public Component GetComponentInChildren(Type type) { var a = Collect<object>(true, false, false, type); return a.Length > 0 ? (Component)a[0] : null; }
        public T[] GetComponentsInChildren<T>() => Collect<T>(true, false, false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Collect<T>(true, false, includeInactive);
        public T GetComponentInParent<T>() { var a = Collect<T>(false, true, false); return a.Length > 0 ? a[0] : default; }
        public Component GetComponentInParent(Type type) { var a = Collect<object>(false, true, false, type); return a.Length > 0 ? (Component)a[0] : null; }
        public T[] GetComponentsInParent<T>() => Collect<T>(false, true, false);
        public T[] GetComponentsInParent<T>(bool includeInactive) => Collect<T>(false, true, includeInactive);

        T[] Collect<T>(bool children, bool parents, bool includeInactive, Type type = null)
        {
            type ??= typeof(T);
            var result = new List<T>();
            void Add(GameObject g) { foreach (var c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) result.Add((T)(object)c); }
            void Down(GameObject g) { if (!includeInactive && !g.activeInHierarchy) return; Add(g); foreach (Transform c in g.tr.children.ToArray()) Down(c.gameObject); }
            if (children) Down(this);
            else if (parents) { for (var t = tr; t != null; t = t.parent) if (includeInactive || t.gameObject.activeInHierarchy) Add(t.gameObject); }
            else Add(this);
            return result.ToArray();
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (var go in EngineHost.Objects())
            {
                if (go.name != parts[0] || !go.activeInHierarchy || (name.StartsWith("/") && go.tr.parent != null)) continue;
                if (parts.Length == 1) return go;
                var t = go.tr.Find(string.Join("/", parts, 1, parts.Length - 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) { var a = FindGameObjectsWithTag(tag); return a.Length > 0 ? a[0] : null; }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            // A tag that is not defined gives an empty array here, or null from
            // FindGameObjectWithTag and FindWithTag. Unity throws a UnityException for an
            // undefined tag.
            foreach (var go in EngineHost.Objects()) if (go.tag == tag && go.activeInHierarchy) l.Add(go);
            return l.ToArray();
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Deliver(new[] { this }, methodName, value, options);
        public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, object value) => SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            var l = new List<GameObject>();
            for (var t = tr; t != null; t = t.parent) l.Add(t.gameObject);
            Deliver(l, methodName, value, options);
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            var l = new List<GameObject>();
            void Down(GameObject g) { l.Add(g); foreach (Transform c in g.tr.children) Down(c.gameObject); }
            Down(this);
            Deliver(l, methodName, parameter, options);
        }

        void Deliver(IList<GameObject> targets, string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var go in targets)
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                    var m = EngineHost.FindMessage(c.GetType(), methodName, value);
                    if (m == null) continue;
                    received = true;
                    EngineHost.Call(mb, m, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
