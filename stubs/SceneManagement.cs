// Stand-in for the Unity engine's UnityEngine.SceneManagement. Scenes are built by the host's
// builders registered under their names (EngineHost.RegisterScene) in place of scene files; a load
// takes place at the start of the next frame, as in Unity.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly SceneData data;

        internal Scene(SceneData data) { this.data = data; }

        public string name { get { return data?.name; } }
        public int buildIndex { get { return data == null ? -1 : data.buildIndex; } }
        public bool isLoaded { get { return data != null && data.isLoaded; } }
        public int rootCount { get { return data == null ? 0 : data.roots.Count; } }
        internal int handle { get { return data == null ? 0 : data.handle; } }
        public GameObject[] GetRootGameObjects() { return data.roots.Where(r => !r.isDestroyed).ToArray(); }
    }

    public static class SceneManager
    {
        public static int sceneCount { get { return Engine.loadedScenes.Count; } }

        public static int sceneCountInBuildSettings { get { return Engine.builders.Count; } }

        public static Scene GetActiveScene() { return new Scene(Engine.activeScene); }

        public static Scene[] GetAllScenes() { return Engine.loadedScenes.Select(s => new Scene(s)).ToArray(); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestLoad(sceneName, mode); }

        /// <summary>Removes the scene at once; its objects are destroyed at the end of the frame.</summary>
        public static bool UnloadScene(Scene scene)
        {
            var data = Engine.loadedScenes.FirstOrDefault(s => s.handle == scene.handle);
            return data != null && Engine.Unload(data);
        }
    }
}
