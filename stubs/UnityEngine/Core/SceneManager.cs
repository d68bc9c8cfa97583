// Stand-in for the Unity engine (not a rebuild): SceneManager and Scene over the scenes registered with EngineHost.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name => data?.name;
        public int buildIndex => data?.buildIndex ?? -1;
        public bool isLoaded => data != null && (data == EngineHost.active || data == SceneData.DontDestroy || EngineHost.FindScene(data.name) == data);
        public int handle => data?.handle ?? 0;
        public bool IsValid() => data != null;
        public override bool Equals(object other) => other is Scene s && s.data == data;
        public override int GetHashCode() => handle;
        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => EngineHost.scenes.Count;
        public static Scene GetActiveScene() => new Scene(EngineHost.active);
        public static Scene GetSceneByName(string name) => new Scene(EngineHost.FindScene(name));
        public static bool SetActiveScene(Scene scene)
        {
            // Any valid scene other than the DontDestroy one is accepted here, even if it is not
            // loaded, unlike Unity, which returns false for a scene that is not loaded yet.
            if (!scene.IsValid() || scene.data == SceneData.DontDestroy) return false;
            EngineHost.active = scene.data;
            return true;
        }
        public static void LoadScene(string sceneName) => EngineHost.RequestLoad(-1, sceneName, false);
        public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestLoad(sceneBuildIndex, null, false);
        public static AsyncOperation LoadSceneAsync(string sceneName) => EngineHost.RequestLoad(-1, sceneName, true);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => EngineHost.RequestLoad(sceneBuildIndex, null, true);
    }
}
