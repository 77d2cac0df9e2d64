// Plain stand-in for the game engine's scene loading; the host registers the scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        internal static List<(string name, Action build)> scenes = new();
        static int active = -1, pending = -1;

        public static Scene GetActiveScene() => new() { buildIndex = active, name = scenes[active].name };

        public static void LoadScene(string sceneName) => Load(scenes.FindIndex(s => s.name == sceneName), sceneName);
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex);

        static void Load(int index, object scene)
        {
            if (index >= 0 && index < scenes.Count) pending = index;
            else Console.WriteLine($"error: scene {scene} is not in the build");
        }

        /// <summary>Replaces every object of the old scene with the new scene's, when a load is pending.</summary>
        internal static void Apply()
        {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            Engine.objects.Clear();
            scenes[active].build();
        }
    }
}
