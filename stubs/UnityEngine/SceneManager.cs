// Stand-in for the Unity engine: scenes in build order, each a name and the code that fills it. Not Unity.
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
        public static readonly List<(string name, Action fill)> scenes = new List<(string name, Action fill)>();
        static int active = -1, pending = -1;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active, name = scenes[active].name };
        }

        public static void LoadScene(string sceneName)
        {
            var index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0)
                Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded: it is not in the build.");
            else
                pending = index;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
                Console.WriteLine("Cannot load scene: invalid scene index " + sceneBuildIndex + ".");
            else
                pending = sceneBuildIndex;
        }

        // At the frame's end: the running scene's objects make way for the pending scene's.
        internal static void Apply()
        {
            if (pending < 0)
                return;
            Engine.objects.Clear();
            Engine.repeats.Clear();
            active = pending;
            pending = -1;
            scenes[active].fill();
        }
    }
}
