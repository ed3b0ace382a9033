// Stands in for the Unity engine's UnityEngine.SceneManagement. Not Unity itself: scenes are not
// loaded from files but built in code by the host, which sets buildScene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host's part: makes the named scene's objects, as Unity would load them from the scene.
        /// </summary>
        public static Action<string> buildScene;

        /// <summary>
        /// The current scene's root objects, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> roots = new List<GameObject>();

        static string pending;

        /// <summary>
        /// Replaces the current scene with the named one at the start of the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            string sceneName = pending;
            pending = null;
            roots.Clear();
            buildScene(sceneName);
        }
    }
}
