// Stand-in for the Unity engine: not the engine. The build list of scenes, each made by the host's builder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        static Scene active;
        static int? pending;

        /// <summary>Host side: the next entry of the build list, made by build when loaded.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void LoadScene(string sceneName) => Queue(scenes.FindIndex(s => s.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => Queue(sceneBuildIndex < scenes.Count ? sceneBuildIndex : -1, sceneBuildIndex);

        public static Scene GetActiveScene() => active;

        static void Queue(int index, object asked)
        {
            if (index < 0) Debug.LogError($"Scene '{asked}' couldn't be loaded because it is not in the build list");
            else pending = index;
        }

        /// <summary>At the end of the frame: all but the kept objects go, then the scene is built.</summary>
        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            foreach (var go in Engine.objects.Where(o => !o.kept).ToList()) go.Remove();
            active = new Scene { name = scenes[index].name, buildIndex = index };
            scenes[index].build();
        }

        internal static void Clear()
        {
            scenes.Clear();
            active = default;
            pending = null;
        }
    }
}
