// Stand-in for the Unity engine: the player loop (EngineHost, the host's handle) and the object lifecycle behind it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static event Action Frame;

        public static void SetDataPath(string folder) => Application.SetDataPath(folder);
        public static void RegisterScene(string name, Action build) => SceneManager.builders[name] = build;
        public static void RegisterPrefab(string resourcesPath, Func<GameObject> build)
        {
            GameObject prefab = null;
            Engine.Build(null, () => prefab = build());
            Resources.prefabs[resourcesPath] = prefab;
        }
        public static void MapHost(string host, string address) => WWW.hostMap[host] = address;

        public static void SetMouseButton(int button, bool down) => Input.SetButton(button, down);
        public static Vector3 MousePosition { get; set; }
        public static void SetTouches(params Touch[] touches) => Input.touches = touches ?? new Touch[0];

        /// <summary>
        /// Only OnApplicationQuit is sent; on quit Unity goes on to disable and destroy every
        /// object, calling OnDisable and OnDestroy, which this does not.
        /// </summary>
        public static void Quit() => Engine.SendToAll("OnApplicationQuit");

        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            SceneManager.ProcessPending();
            Engine.RunStarts();
            Invokes.Run();
            // No FixedUpdate is sent, whereas Unity calls it on a fixed timestep before Update.
            Engine.Broadcast("Update");
            Coroutines.Resume(false);
            foreach (var f in Frame?.GetInvocationList() ?? Array.Empty<Delegate>())
                try { ((Action)f)(); } catch (Exception e) { Debug.LogException(e); }
            Engine.Broadcast("LateUpdate");
            Coroutines.Resume(true);
            Engine.ProcessDestroys();
        }

        public static List<GameObject> RootObjects()
        {
            var list = new List<GameObject>();
            foreach (var s in SceneManager.loaded) list.AddRange(Engine.Roots(s));
            list.AddRange(Engine.Roots(SceneManager.ddol));
            return list;
        }

        public static GameObject Find(string path)
        {
            var parts = path.Split('/');
            foreach (var r in RootObjects())
            {
                var found = Descend(r.transform, parts, 0);
                if (found != null) return found.gameObject;
            }
            return null;
        }

        static Transform Descend(Transform t, string[] parts, int i)
        {
            if (t.name != parts[i]) return null;
            if (i == parts.Length - 1) return t;
            foreach (var c in t.children)
            {
                var f = Descend(c, parts, i + 1);
                if (f != null) return f;
            }
            return null;
        }
    }

    internal static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float due)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> pending;
        static HashSet<GameObject> pendingSet;
        static SceneData buildScene;
        static bool buildingAsset;

        static bool Building => pending != null;

        internal static void Register(GameObject g)
        {
            objects.Add(g);
            g.sceneData = Building ? buildScene : SceneManager.ActiveForNew();
            if (Building) { AddPending(g); if (buildingAsset) g.isAsset = true; }
        }

        internal static SceneData SceneOf(GameObject root) => root != null && root.sceneData != null ? root.sceneData : SceneManager.ActiveForNew();

        static void AddPending(GameObject g)
        {
            if (pendingSet.Add(g)) pending.Add(g);
        }

        static void AddPendingTree(GameObject g)
        {
            AddPending(g);
            foreach (var c in g.tr.children) AddPendingTree(c.go);
        }

        internal static void Build(SceneData scene, Action build)
        {
            var (p, ps, bs, ba) = (pending, pendingSet, buildScene, buildingAsset);
            pending = new List<GameObject>();
            pendingSet = new HashSet<GameObject>();
            buildScene = scene;
            buildingAsset = scene == null;
            var created = pending;
            try { build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { (pending, pendingSet, buildScene, buildingAsset) = (p, ps, bs, ba); }
            foreach (var g in created)
                if (Live(g) && g.activeInHierarchy)
                {
                    if (Building) AddPending(g);
                    else ActivateOne(g);
                }
        }

        internal static void Instantiated(GameObject root, List<GameObject> created)
        {
            if (!Live(root) || !root.activeInHierarchy) return;
            if (Building) foreach (var g in created) AddPending(g);
            else ActivateTree(root);
        }

        internal static bool Live(GameObject g) => g is not null && !g.destroyed && !g.isAsset;

        internal static List<GameObject> Roots(SceneData s)
        {
            var list = new List<GameObject>();
            foreach (var g in objects)
                if (!g.destroyed && !g.isAsset && g.tr.parentTr == null && g.sceneData == s) list.Add(g);
            return list;
        }

        internal static IEnumerable<Component> FindComponents(Type t)
        {
            foreach (var g in objects.ToArray())
                if (Live(g) && g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (t.IsInstanceOfType(c)) yield return c;
        }

        // Lifecycle

        internal static void ActiveChanged(GameObject g)
        {
            if (g.isAsset || g.destroyed) return;
            if (!g.activeInHierarchy) DeactivateTree(g);
            else if (Building) AddPendingTree(g);
            else ActivateTree(g);
        }

        internal static void ComponentAdded(Component c)
        {
            var g = c.go;
            if (c is not MonoBehaviour || !Live(g) || !g.activeInHierarchy) return;
            if (Building) AddPending(g);
            else ActivateOne(g);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is not MonoBehaviour mb || b.destroyed || !Live(b.go)) return;
            if (!b.enabledField)
            {
                if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
            }
            else if (b.go.activeInHierarchy)
            {
                if (Building) AddPending(b.go);
                else ActivateOne(b.go);
            }
        }

        static void ActivateTree(GameObject g)
        {
            ActivateOne(g);
            foreach (var c in g.tr.children.ToArray())
                if (c.go.activeSelfField && g.activeInHierarchy) ActivateTree(c.go);
        }

        internal static void ActivateOne(GameObject g)
        {
            foreach (var c in g.components.ToArray())
            {
                if (c is not MonoBehaviour mb || mb.destroyed) continue;
                if (!g.activeInHierarchy || g.destroyed) return;
                if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                if (mb.enabledField && !mb.onEnabled && !mb.destroyed && g.activeInHierarchy)
                {
                    mb.onEnabled = true;
                    Send(mb, "OnEnable");
                }
            }
        }

        static void DeactivateTree(GameObject g)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb)
                {
                    Coroutines.StopAll(mb);
                    if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
                }
            foreach (var ch in g.tr.children.ToArray()) DeactivateTree(ch.go);
        }

        internal static void RunStarts()
        {
            foreach (var g in objects.ToArray())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.onEnabled && !mb.started && !mb.destroyed && Live(g) && g.activeInHierarchy)
                    {
                        mb.started = true;
                        if (Send(mb, "Start") is System.Collections.IEnumerator e) mb.StartCoroutine(e);
                    }
        }

        internal static void Broadcast(string message)
        {
            foreach (var g in objects.ToArray())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.onEnabled && mb.started && !mb.destroyed && Live(g) && g.activeInHierarchy)
                        Send(mb, message);
        }

        internal static void SendToAll(string message)
        {
            foreach (var g in objects.ToArray())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.onEnabled && !mb.destroyed && Live(g) && g.activeInHierarchy)
                        Send(mb, message);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return methods[(type, name)] = m;
        }

        internal static object Send(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }

        // Destruction

        internal static void QueueDestroy(Object o, float delay)
        {
            if (o) destroyQueue.Add((o, Time.time + delay));
        }

        internal static void ProcessDestroys()
        {
            while (true)
            {
                var due = destroyQueue.FindAll(d => d.due <= Time.time);
                if (due.Count == 0) break;
                destroyQueue.RemoveAll(d => d.due <= Time.time);
                foreach (var d in due) DestroyNow(d.obj);
            }
            objects.RemoveAll(g => g.destroyed);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            switch (o)
            {
                case GameObject g:
                    if (g.tr.parentTr != null) g.tr.parentTr.children.Remove(g.tr);
                    DisableTree(g);
                    DestroyTree(g);
                    break;
                case Transform t:
                    Debug.LogError("Can't destroy Transform component of '" + t.name + "'. Destroy the GameObject instead.");
                    break;
                case Component c:
                    if (c is MonoBehaviour mb) { Disable(mb); if (mb.awoken && !c.go.isAsset) Send(mb, "OnDestroy"); }
                    c.go.components.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    o.destroyed = true;
                    break;
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            Coroutines.StopAll(mb);
            Invokes.Cancel(mb, null);
            if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
        }

        static void DisableTree(GameObject g)
        {
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb) Disable(mb);
            foreach (var ch in g.tr.children.ToArray()) DisableTree(ch.go);
        }

        static void DestroyTree(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awoken && !g.isAsset) Send(mb, "OnDestroy");
                c.destroyed = true;
            }
            foreach (var ch in g.tr.children.ToArray()) DestroyTree(ch.go);
        }

        internal static void DestroyScene(SceneData s)
        {
            foreach (var g in Roots(s)) DestroyNow(g);
            objects.RemoveAll(g => g.destroyed);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.go;
            if (!g) return;
            if (g.tr.parentTr != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            g.sceneData = SceneManager.ddol;
        }
    }
}
