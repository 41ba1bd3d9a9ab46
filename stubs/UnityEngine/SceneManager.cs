// Stand-in for Unity, not the engine: scenes, built by the builders that the host registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host's builders by scene name, and the loaded scene with its objects
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static string loadedScene;
        public static List<GameObject> objects = new List<GameObject>();
        static string sceneToLoad;

        // Takes effect at the end of the frame; a scene with no builder is an error, as in Unity
        public static void LoadScene(string sceneName)
        {
            if (builders.ContainsKey(sceneName))
            {
                sceneToLoad = sceneName;
            }
            else
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            }
        }

        internal static IEnumerable<T> Active<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());
        }

        // The old scene's objects go and the new scene is built
        internal static void EndFrame()
        {
            if (sceneToLoad != null)
            {
                // The old objects get no OnDestroy here, unlike in Unity.
                objects.Clear();
                loadedScene = sceneToLoad;
                sceneToLoad = null;
                builders[loadedScene]();
            }
        }
    }
}
