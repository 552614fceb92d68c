// Stand-in for the Unity engine: scenes built by the game's own scene table, LoadScene, LoadSceneAsync, AsyncOperation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal readonly int index;
        internal AsyncOperation(int index) { this.index = index; }
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name => data.name;
        public int buildIndex => data.index;
        public bool isLoaded => data.loaded;
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> table = new Dictionary<int, (string, Action)>();

        // The scene table (Unity's build settings): the game fills it at start-up.
        public static void AddScene(int buildIndex, string name, Action build) { table[buildIndex] = (name, build); }
        internal static Action Build(int index) => Entry(index).build;
        internal static string Name(int index) => Entry(index).name;
        static (string name, Action build) Entry(int index)
        {
            (string, Action) e;
            if (!table.TryGetValue(index, out e)) throw new ArgumentException("Scene with build index " + index + " is not in the scene table.");
            return e;
        }

        public static Scene GetActiveScene() => new Scene(World.active);

        // At the end of the current frame, or at once outside a frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Entry(sceneBuildIndex);
            if (World.depth > 0) World.pendingScene = sceneBuildIndex;
            else World.LoadNow(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            Entry(sceneBuildIndex);
            // mode is dropped here, so an Additive load cannot be told apart from a Single one,
            // unlike Unity, which keeps the open scenes for an Additive load.
            AsyncOperation op = new AsyncOperation(sceneBuildIndex);
            World.loads.Add(op);
            return op;
        }
    }
}
