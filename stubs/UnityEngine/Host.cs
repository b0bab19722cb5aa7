// Stand-in only (not Unity API): the player's side of the engine. Runs frames (lifecycle, coroutines, Invoke, destroys, level loads) and holds the scene roots.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Component> tickers = new List<Component>();
        static readonly List<(Object obj, double due)> pendingDestroys = new List<(Object, double)>();
        static readonly List<(string scene, bool additive, AsyncOperation op)> pendingLoads = new List<(string, bool, AsyncOperation)>();
        static readonly List<MonoBehaviour> pendingSync = new List<MonoBehaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, HashSet<(string, Type)>> sceneAssets = new Dictionary<string, HashSet<(string, Type)>>();
        static int building;

        class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }

        /// <summary>Creates the root objects of a scene by name (set by the Player).</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Adds what the editor authored inside a prefab (by its resource path) to its blank placeholder.</summary>
        public static Action<string, GameObject> PrefabBuilder;
        /// <summary>Folder that Resources.Load reads text assets from.</summary>
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested;
        /// <summary>Calls made through AndroidJavaObject/AndroidJavaClass ("Class.method").</summary>
        public static readonly List<string> AndroidCalls = new List<string>();

        /// <summary>Current root GameObjects, in order.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToList(); } }

        /// <summary>A blank root object standing for editor-made content: missing children and components appear when asked for.</summary>
        public static GameObject CreatePlaceholder(string name) { return new GameObject(name, false, true); }
        /// <summary>An editor-made object whose parts are all written: what it lacks it lacks (Find and GetComponent make
        /// nothing up on it), and so on its copies.</summary>
        public static void Authored(GameObject go) { go.placeholder = false; }

        /// <summary>Runs build (which creates scene objects) and then wakes them, as a scene load does: every object exists before any Awake.</summary>
        public static void BuildScene(Action build)
        {
            building++;
            try { build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building--; }
            if (building == 0) FlushPending();
        }

        /// <summary>Loads a scene now through SceneBuilder (Application.LoadLevel does this at the end of the frame).</summary>
        public static void LoadScene(string sceneName, bool additive = false)
        {
            if (!additive)
                foreach (var r in roots.ToList())
                    if (!r.dontDestroyOnLoad) DestroyNow(r);
            // A scene's content authors the prefabs it loads, which the editor made once: its next load starts from fresh ones.
            if (sceneAssets.TryGetValue(sceneName, out var authored)) Resources.Forget(authored);
            BuildScene(() =>
            {
                Resources.sceneAssets = sceneAssets[sceneName] = new HashSet<(string, Type)>();
                try { SceneBuilder?.Invoke(sceneName); }
                finally { Resources.sceneAssets = null; }
            });
            if (!additive)
            {
                Application.loadedLevelName = sceneName;
                Application.loadedLevel = Application.LevelIndex(sceneName);
                Time.levelLoadTime = Time.preciseTime;
                foreach (var b in behaviours.ToList())
                    if (!b.destroyed && b.gameObject.activeInHierarchy)
                    {
                        var m = Messages.Find(b.GetType(), "OnLevelWasLoaded", 1);
                        if (m != null) Messages.Invoke(b, m, Application.loadedLevel);
                    }
            }
        }

        /// <summary>One frame: Start, FixedUpdate (one fixed step a frame), Update, Invoke timers, coroutines, engine components, LateUpdate, end-of-frame destroys and level loads.</summary>
        public static void Frame(float deltaSeconds)
        {
            Time.Advance(deltaSeconds);
            StartPending();
            var list = behaviours.ToList();
            foreach (var b in list)
                if (b.started && Runs(b)) Messages.Call(b, "FixedUpdate");
            foreach (var b in list)
                if (b.started && Runs(b)) Messages.Call(b, "Update");
            RunInvokes();
            Coroutine.RunAll();
            foreach (var t in tickers.ToList()) if (!t.destroyed) ((ITicking)t).Tick(Time.deltaTime);
            foreach (var b in list)
                if (b.started && Runs(b)) Messages.Call(b, "LateUpdate");
            EndOfFrame();
        }

        /// <summary>Starts the scripts not yet started, as the engine does before any Update (and so before input) of a frame.</summary>
        public static void StartPending()
        {
            FlushPending();
            foreach (var b in behaviours.ToList())
                if (!b.started && Runs(b)) StartScript(b);
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

        static void StartScript(MonoBehaviour b)
        {
            b.started = true;
            var r = Messages.Call(b, "Start");
            if (r is System.Collections.IEnumerator e) b.StartCoroutine(e);
        }

        static void EndOfFrame()
        {
            foreach (var d in pendingDestroys.ToList())
                if (d.due <= Time.preciseTime + 1e-6) { pendingDestroys.Remove(d); DestroyNow(d.obj); }
            while (pendingLoads.Count > 0)
            {
                var l = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                LoadScene(l.scene, l.additive);
                if (l.op != null) l.op.done = true;
            }
            behaviours.RemoveAll(b => b.destroyed);
            tickers.RemoveAll(t => t.destroyed);
        }

        // ---- lifecycle ----
        internal static void Register(MonoBehaviour b) { if (!behaviours.Contains(b)) behaviours.Add(b); }
        internal static void RegisterTicker(Component c) { tickers.Add(c); }

        // Brings a script's Awake/OnEnable/OnDisable in line with its object's state.
        internal static void Sync(MonoBehaviour b)
        {
            if (b.gameObject == null || b.gameObject.isAsset) return;
            Register(b);
            if (building > 0) { if (!pendingSync.Contains(b)) pendingSync.Add(b); return; }
            if (!b.destroyed && !b.awoken && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Messages.Call(b, "Awake");
            }
            bool want = b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
            if (want != b.onEnableCalled)
            {
                b.onEnableCalled = want;
                Messages.Call(b, want ? "OnEnable" : "OnDisable");
            }
        }

        static void FlushPending()
        {
            while (pendingSync.Count > 0 && building == 0)
            {
                var b = pendingSync[0];
                pendingSync.RemoveAt(0);
                Sync(b);
            }
        }

        // Runs change (which alters active flags or parents under go) and calls Awake/OnEnable/OnDisable where activity changed.
        internal static void ChangeActivation(GameObject go, Action change)
        {
            var sub = go.transform.Subtree().ToList();
            var before = sub.Select(t => t.gameObject.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < sub.Count; i++)
            {
                var g = sub[i].gameObject;
                bool now = g.activeInHierarchy;
                if (now == before[i]) continue;
                foreach (var c in g.components.ToList())
                {
                    if (!(c is MonoBehaviour b)) continue;
                    if (!now) Coroutine.Stop(b, (string)null);
                    Sync(b);
                }
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            pendingDestroys.Add((obj, Time.preciseTime + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            switch (obj)
            {
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                case GameObject go:
                    var sub = go.transform.Subtree().ToList();
                    foreach (var t in sub)
                        foreach (var c in t.gameObject.components.ToList()) DestroyComponent(c);
                    go.transform.DetachQuiet();
                    roots.Remove(go);
                    foreach (var t in sub) t.gameObject.destroyed = true;
                    return;
                case Component c:
                    DestroyComponent(c);
                    c.gameObject?.components.Remove(c);
                    return;
                default:
                    obj.destroyed = true;
                    return;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed || c is Transform) return;
            if (c is MonoBehaviour b)
            {
                Coroutine.Stop(b, (string)null);
                CancelInvoke(b, null);
                if (b.onEnableCalled) { b.onEnableCalled = false; Messages.Call(b, "OnDisable"); }
                if (b.awoken) Messages.Call(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- roots and lookups ----
        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
        internal static List<GameObject> RootList() { return roots.Where(r => !r.destroyed).ToList(); }
        internal static IEnumerable<GameObject> AllLiveObjects()
        {
            foreach (var r in RootList())
                foreach (var t in r.transform.Subtree())
                    if (!t.gameObject.destroyed) yield return t.gameObject;
        }

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        // A component class by its name (or full name), searched in every loaded assembly.
        internal static Type FindComponentType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var hit) && hit != null) return hit;
                Type found = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    found = types.FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t));
                    if (found != null) break;
                }
                typeCache[name] = found;
                return found;
            }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour b, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = b, method = method, due = Time.preciseTime + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.target, b) && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour b, string method)
        {
            return invokes.Any(i => ReferenceEquals(i.target, b) && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || inv.due > Time.preciseTime + 1e-6) continue;
                if (inv.repeat > 0f) inv.due += inv.repeat; else invokes.Remove(inv);
                var b = inv.target;
                if (b.destroyed) { invokes.Remove(inv); continue; }
                var m = Messages.Find(b.GetType(), inv.method, 0);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + inv.method + " couldn't be called."); continue; }
                Messages.Invoke(b, m, null);
            }
        }

        // ---- level loading (Application) ----
        internal static AsyncOperation QueueLoad(string scene, bool additive)
        {
            var op = new AsyncOperation();
            pendingLoads.Add((scene, additive, op));
            return op;
        }
        internal static bool IsLoading { get { return pendingLoads.Count > 0; } }
    }

    // engine components that advance with frame time (animations, agents, sounds)
    internal interface ITicking { void Tick(float deltaTime); }
}
