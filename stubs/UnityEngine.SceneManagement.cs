// Stand-in for Unity's scene management (UnityEngine.SceneManagement): there are no scene files,
// so loading a scene makes its name the active one, the async load on the next frame stepped.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        /// <summary>The order in which the scene was first loaded, as a build list would number it.</summary>
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<string> built = new List<string>();
        static readonly List<(string scene, AsyncOperation operation)> loading = new List<(string, AsyncOperation)>();
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            if (!built.Contains(sceneName)) built.Add(sceneName);
            active = new Scene { name = sceneName, buildIndex = built.IndexOf(sceneName) };
            Debug.Log("Loaded scene " + sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene(built[sceneBuildIndex]);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            loading.Add((sceneName, operation));
            return operation;
        }

        internal static void FinishLoads()
        {
            foreach ((string scene, AsyncOperation operation) in loading.ToArray())
            {
                LoadScene(scene);
                operation.isDone = true;
            }
            loading.Clear();
        }

        internal static void Reset()
        {
            loading.Clear();
            active = default;
            sceneLoaded = null;
        }
    }
}
