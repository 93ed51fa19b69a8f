// Stand-in for Unity (not Unity itself): scenes are builders the host registers with their build index and name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static Scene active = new Scene(-1, null);
        /// <summary>
        /// AddToBuildSettings has no Unity counterpart; in Unity, scenes come from the build
        /// settings. Here the message for a missing scene goes to the console, not to Unity's error
        /// log.
        /// </summary>
        public static void AddToBuildSettings(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);
        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex)
        {
            if (scenes.TryGetValue(sceneBuildIndex, out var s)) Engine.Load(new Scene(sceneBuildIndex, s.name), s.build);
            else Console.WriteLine("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
        }
        public static void LoadScene(string sceneName)
        {
            var hit = scenes.Where(p => p.Value.name == sceneName).ToList();
            if (hit.Count > 0) Engine.Load(new Scene(hit[0].Key, sceneName), hit[0].Value.build);
            else Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
        }
    }
}
