// Stand-in for the Unity engine (not a rebuild): the player loop (frames, messages, coroutines, Invoke, destroys, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        internal static readonly SceneData DontDestroy = new SceneData("DontDestroyOnLoad", -1);
        static int handles;
        internal readonly string name;
        internal readonly int buildIndex, handle = ++handles;
        internal SceneData(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class EngineHost
    {
        internal enum Wait { Frame, Seconds, Fixed, EndOfFrame, Routine, Async }
        sealed class InvokeEntry { public MonoBehaviour owner; public string method; public double at; public float rate; public bool dead; }
        sealed class Load { public int index; public AsyncOperation op; public int frame; }

        /// <summary>
        /// Every Step hands Time.BeginFrame this settable length rather than a clock reading as
        /// Unity would; it starts at one sixtieth of a second and Reset restores that.
        /// </summary>
        public static float FrameTime = 1f / 60f;
        public static event Action<float> PhysicsStep;
        // Raised by Reset: the service stand-ins drop the ended program's subscribers and test settings.
        internal static event Action Resetting;

        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Load> loads = new List<Load>();
        static readonly Dictionary<(Type, string), Msg[]> methodCache = new Dictionary<(Type, string), Msg[]>();
        internal static SceneData active = new SceneData("", -1), building;
        internal static bool quit;
        public static bool QuitRequested => quit;
        internal static int version;
        internal static SceneData CreationScene => building ?? active;

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        public static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go) { go.transform.SetParent(null, false); go.SetScene(null); }
            resources[path] = asset;
        }
        // A prefab asset: not in any scene, receives no messages; Instantiate it to get live copies.
        public static GameObject CreatePrefab(string name) => new GameObject(name, (SceneData)null);

        public static void Run(float maxGameSeconds)
        {
            quit = false;
            if (scenes.Count > 0) LoadNow(0);
            while (!quit && (maxGameSeconds <= 0f || Math.Max(Time.time, Time.unscaledTime) < maxGameSeconds)) Step();
            foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.gameObject.sceneData != null) Message(b, "OnApplicationQuit");
        }

        public static void Step()
        {
            Time.BeginFrame(FrameTime);
            RunStarts();
            float fdt = Time.fixedDeltaTime;
            while (fdt > 0f && Time.ft + fdt <= Time.t + 1e-7)
            {
                Time.ft += fdt;
                Time.inFixed = true;
                try
                {
                    Broadcast(0);
                    // No physics engine runs here: each fixed step only raises PhysicsStep with
                    // the step length for its subscribers, and an exception is logged rather than
                    // thrown.
                    try { PhysicsStep?.Invoke(fdt); } catch (Exception e) { Debug.LogException(e); }
                    Resume(Wait.Fixed);
                }
                finally { Time.inFixed = false; }
            }
            RunStarts();
            Broadcast(1);
            Resume(Wait.Frame);
            RunInvokes();
            Broadcast(2);
            Resume(Wait.EndOfFrame);
            for (int pass = 0; pass < 8 && RunDestroys(); pass++) { }
            RunLoads();
            Input.EndFrame();
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            routines.RemoveAll(c => c.done);
            invokes.RemoveAll(i => i.dead);
        }

        /// <summary>
        /// Has no Unity counterpart: it destroys every root object and clears the host's state so
        /// another program can run in the same process.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); pendingStart.Clear(); routines.Clear(); invokes.Clear();
            destroys.Clear(); loads.Clear(); scenes.Clear(); resources.Clear(); Resources.placeholders.Clear();
            active = new SceneData("", -1); building = null; quit = false; FrameTime = 1f / 60f;
            Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); version++;
            Resetting?.Invoke();
        }

        internal static void Register(GameObject go) { objects.Add(go); version++; }
        internal static IEnumerable<GameObject> Objects()
        {
            for (int i = 0; i < objects.Count; i++)
                if (!objects[i].destroyed && objects[i].sceneData != null) yield return objects[i];
        }

        // ---- messages ----
        internal sealed class Msg { public MethodInfo method; public Type arg; }

        internal static Msg FindMessage(Type type, string name, object value)
        {
            if (!methodCache.TryGetValue((type, name), out var ms))
            {
                var l = new List<Msg>();
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var ps = m.GetParameters();
                        if (m.Name == name && !m.IsGenericMethodDefinition && ps.Length <= 1) l.Add(new Msg { method = m, arg = ps.Length == 0 ? null : ps[0].ParameterType });
                    }
                methodCache[(type, name)] = ms = l.ToArray();
            }
            foreach (var m in ms) if (value != null ? m.arg != null && m.arg.IsInstanceOfType(value) : m.arg == null) return m;
            foreach (var m in ms) if (value != null ? m.arg == null : !m.arg.IsValueType) return m;
            return null;
        }

        internal static object Call(MonoBehaviour target, Msg m, object value)
        {
            try
            {
                object r = m.method.Invoke(target, m.arg == null ? null : new[] { value });
                if (r is IEnumerator e && !target.destroyed && target.gameObject.activeInHierarchy) StartRoutine(target, e, null);
                return r;
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        static void Message(MonoBehaviour b, string name)
        {
            var m = FindMessage(b.GetType(), name, null);
            if (m != null && m.arg == null) Call(b, m, null);
        }

        static readonly string[] frameMessages = { "FixedUpdate", "Update", "LateUpdate" };
        static Action[] FrameCalls(MonoBehaviour b)
        {
            var calls = new Action[frameMessages.Length];
            for (int i = 0; i < calls.Length; i++)
            {
                var m = FindMessage(b.GetType(), frameMessages[i], null);
                if (m == null || m.arg != null) continue;
                calls[i] = m.method.ReturnType == typeof(void) ? (Action)Delegate.CreateDelegate(typeof(Action), b, m.method) : () => Call(b, m, null);
            }
            return calls;
        }

        static void Broadcast(int message)
        {
            int n = behaviours.Count;
            for (int i = 0; i < n && i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                var call = b.frameCalls[message];
                if (call == null || !b.started || b.destroyed || !b.isActiveAndEnabled || b.gameObject.sceneData == null) continue;
                try { call(); } catch (Exception e) { Debug.LogException(e); }
            }
        }

        static void RunStarts()
        {
            for (int i = 0; i < pendingStart.Count; i++)
            {
                var b = pendingStart[i];
                if (!b.destroyed && (!b.isActiveAndEnabled || b.gameObject.sceneData == null)) continue;
                pendingStart.RemoveAt(i--);
                if (b.destroyed) continue;
                b.started = true;
                Message(b, "Start");
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour b)) { c.awoken = true; return; }
            if (!b.awoken)
            {
                b.awoken = true;
                b.frameCalls = FrameCalls(b);
                behaviours.Add(b);
                pendingStart.Add(b);
                Message(b, "Awake");
            }
            if (b.enabled && !b.enableSent && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableSent = true;
                Message(b, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour b)
        {
            if (!b.enableSent) return;
            b.enableSent = false;
            Message(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || b.gameObject == null || b.gameObject.sceneData == null || b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Awaken(mb); else Disable(mb);
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (go.sceneData == null || go.activeInHierarchy == was) return;
            if (!was) Walk(go, true, g => { foreach (var c in g.components.ToArray()) if (!c.destroyed && g.activeInHierarchy) Awaken(c); });
            else DeactivateTree(go);
        }

        static void DeactivateTree(GameObject go)
            => Walk(go, false, g => { foreach (var c in g.components.ToArray()) if (c is MonoBehaviour b) { Disable(b); StopRoutines(b, r => true); } });

        static void Walk(GameObject go, bool activeOnly, Action<GameObject> f)
        {
            if (activeOnly && !go.activeInHierarchy) return;
            f(go);
            foreach (var t in go.transform.children.ToArray()) Walk(t.gameObject, activeOnly, f);
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            routines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopRoutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            for (int i = 0; i < routines.Count; i++) { var c = routines[i]; if (c.owner == (object)owner && !c.done && match(c)) c.done = true; }
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                bool more;
                try { more = co.routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (co.done) return;
                if (!more) { Finish(co); return; }
                object y = co.routine.Current;
                co.waitOn = null;
                switch (y)
                {
                    case WaitForSeconds w: co.wait = Wait.Seconds; co.until = Time.t + w.seconds; return;
                    case WaitForFixedUpdate _: co.wait = Wait.Fixed; return;
                    case WaitForEndOfFrame _: co.wait = Wait.EndOfFrame; return;
                    case Coroutine c:
                        if (c.done) continue;
                        co.wait = Wait.Routine; co.waitOn = c; return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        co.wait = Wait.Async; co.waitOn = op; return;
                    case IEnumerator e:
                        var child = new Coroutine { owner = co.owner, routine = e };
                        routines.Add(child);
                        Advance(child);
                        if (child.done) continue;
                        co.wait = Wait.Routine; co.waitOn = child; return;
                    default: co.wait = Wait.Frame; co.frame = Time.frameCount; return;
                }
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            foreach (var r in routines.ToArray())
                if (!r.done && r.wait == Wait.Routine && r.waitOn == co) { r.waitOn = null; Advance(r); }
        }

        static void Resume(Wait phase)
        {
            foreach (var co in routines.ToArray())
            {
                if (co.done || co.owner.destroyed) { co.done = true; continue; }
                bool go = phase != Wait.Frame ? co.wait == phase
                    : co.wait == Wait.Frame ? Time.frameCount > co.frame
                    : co.wait == Wait.Seconds ? Time.t >= co.until
                    : co.wait == Wait.Async && ((AsyncOperation)co.waitOn).isDone;
                if (go) Advance(co);
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
            => invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.t + time, rate = rate });
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (var i in invokes) if (i.owner == (object)owner && (method == null || i.method == method)) i.dead = true;
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => invokes.Exists(i => !i.dead && i.owner == (object)owner && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.dead || i.owner.destroyed) { i.dead = true; continue; }
                if (Time.t < i.at) continue;
                if (i.rate > 0f) i.at += i.rate; else i.dead = true;
                var m = FindMessage(i.owner.GetType(), i.method, null);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, m, null);
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t)
        {
            if (t <= 0f) obj.destroyQueued = true;
            destroys.Add((obj, Time.t + Math.Max(0f, t)));
        }

        static bool RunDestroys()
        {
            var due = destroys.FindAll(d => d.at <= Time.t);
            if (due.Count == 0) return false;
            destroys.RemoveAll(d => d.at <= Time.t);
            foreach (var d in due) DestroyNow(d.obj);
            return true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            version++;
            if (obj is GameObject go)
            {
                if (go.sceneData != null && go.activeInHierarchy) DeactivateTree(go);
                var all = new List<GameObject>();
                Walk(go, false, all.Add);
                foreach (var g in all)
                    foreach (var c in g.components.ToArray()) DestroyComponent(c, false);
                foreach (var g in all) g.destroyed = true;
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
            }
            else if (obj is Component c) DestroyComponent(c, true);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool detach)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                Disable(b);
                StopRoutines(b, r => true);
                CancelInvokes(b, null);
                if (b.awoken && c.gameObject.sceneData != null) Message(b, "OnDestroy");
            }
            c.destroyed = true;
            if (detach) c.gameObject.components.Remove(c);
        }

        // ---- scenes ----
        internal static AsyncOperation RequestLoad(int index, string name, bool async)
        {
            if (index < 0 && name != null) index = scenes.FindIndex(s => s.name == name || s.name.EndsWith("/" + name));
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError(name != null
                    ? "Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded."
                    : "Cannot load scene: Invalid scene with build index: " + index);
                return null;
            }
            var op = new AsyncOperation { allowSceneActivation = true };
            loads.Add(new Load { index = index, op = op, frame = async ? Time.frameCount : -1 });
            return op;
        }

        static void RunLoads()
        {
            foreach (var l in loads.ToArray())
            {
                if (l.frame >= Time.frameCount) continue;
                l.op.prog = 0.9f;
                if (!l.op.allowSceneActivation) continue;
                loads.Remove(l);
                LoadNow(l.index);
                l.op.Finish();
            }
        }

        static void LoadNow(int index)
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && go.sceneData != null && go.sceneData != SceneData.DontDestroy) DestroyNow(go);
            active = new SceneData(scenes[index].name, index);
            Time.levelLoad = Time.t;
            building = active;
            try { scenes[index].build?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = null; }
        }

        internal static SceneData FindScene(string name)
        {
            if (active.name == name) return active;
            foreach (var go in Objects()) if (go.sceneData.name == name) return go.sceneData;
            return null;
        }
    }
}
