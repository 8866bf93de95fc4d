// Stand-in for the Unity engine: SceneManager, Scene, LoadSceneMode (scenes are built by host-registered builders).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        internal string name;
        internal bool loaded;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name => data?.name;
        public bool IsValid() => data != null && data.loaded;
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<SceneData> loaded = new List<SceneData>();
        internal static readonly SceneData ddol = new SceneData { name = "DontDestroyOnLoad", loaded = true };
        static readonly List<(string name, LoadSceneMode mode, bool unload, AsyncOperation op)> requests = new List<(string, LoadSceneMode, bool, AsyncOperation)>();
        static SceneData active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // Only a name with a registered builder can be loaded here; Unity also accepts a scene
            // path.
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var op = new AsyncOperation();
            requests.Add((sceneName, mode, false, op));
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (!GetSceneByName(sceneName).IsValid())
            {
                Debug.LogError("Scene to unload is invalid: " + sceneName);
                return null;
            }
            var op = new AsyncOperation();
            requests.Add((sceneName, LoadSceneMode.Additive, true, op));
            return op;
        }

        public static Scene GetSceneByName(string name) => new Scene(loaded.Find(s => s.name == name));

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid() || scene.data == ddol) return false;
            active = scene.data;
            return true;
        }

        internal static SceneData ActiveForNew()
        {
            if (active == null)
            {
                active = new SceneData { name = "Untitled", loaded = true };
                loaded.Add(active);
            }
            return active;
        }

        internal static void ProcessPending()
        {
            var now = requests.ToArray();
            requests.Clear();
            foreach (var (name, mode, unload, op) in now)
            {
                op.progress = 0.9f;
                if (unload) Unload(loaded.Find(x => x.name == name));
                else Load(name, mode, op);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        static void Unload(SceneData s)
        {
            if (s == null) return;
            Engine.DestroyScene(s);
            s.loaded = false;
            loaded.Remove(s);
            if (active == s) active = loaded.Count > 0 ? loaded[0] : null;
        }

        static void Load(string name, LoadSceneMode mode, AsyncOperation op)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var old in loaded.ToArray()) Unload(old);
                active = null;
            }
            var s = new SceneData { name = name, loaded = true };
            loaded.Add(s);
            if (active == null) active = s;
            Engine.Build(s, builders[name]);
            op.progress = 1f;
            op.isDone = true;
            try { sceneLoaded?.Invoke(new Scene(s), mode); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
