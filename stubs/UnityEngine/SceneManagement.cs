// Stands in for Unity's scene loading. Not Unity: the host registers each scene as a method that
// builds its objects; a load happens at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Scene active = new Scene { buildIndex = -1 };
        static int? pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>The host's: adds a scene, in build order.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static void Reset()
        {
            scenes.Clear();
            sceneLoaded = null;
            pending = null;
            active = new Scene { buildIndex = -1 };
        }

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pending = scenes.FindIndex(s => s.name == sceneName);

        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            Engine.Unload();
            active = new Scene { name = scenes[index].name, buildIndex = index };
            Engine.Build(scenes[index].build);
            Console.WriteLine($"[scene] {active.name} loaded");
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
