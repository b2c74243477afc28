// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): scenes are registered by the
// host in build order, and a load takes effect at the start of the next frame.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name;
        public int buildIndex;

        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public static class SceneManager
    {
        /// <summary>Raised after the new scene's Awake and OnEnable, before its Start.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            LoadScene(Engine.scenes.FindIndex(x => x.Key == sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.scenes.Count)
            {
                throw new ArgumentException("Scene " + sceneBuildIndex + " is not in the build");
            }
            Engine.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return Engine.activeScene;
        }

        internal static void RaiseLoaded(Scene scene)
        {
            if (sceneLoaded != null)
            {
                sceneLoaded(scene, LoadSceneMode.Single);
            }
        }

        internal static void ClearHandlers()
        {
            sceneLoaded = null;
        }
    }
}
