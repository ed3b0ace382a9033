// Stands in for the Unity engine: Application, Debug, Random, Input and the player loop, in simulated
// time that the host advances frame by frame. Not Unity itself.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CowBarn");

        /// <summary>
        /// The folder that saves go to; it is created when asked for. The host may point it elsewhere.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Set by Quit; the player loop runs no more frames once it is set.
        /// </summary>
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from minInclusive up to, but not including, maxExclusive.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Input
    {
        /// <summary>
        /// The keys the host holds down during the current frame.
        /// </summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    /// <summary>
    /// Runs frames of deltaTime seconds of game time: a pending scene load first, then Start for each
    /// new active script, Update for each active script, and every InvokeRepeating call that is due.
    /// </summary>
    public static class PlayerLoop
    {
        public const float deltaTime = 0.02f;
        public static double time { get; private set; }

        public static void Frame()
        {
            SceneManager.LoadPending();
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject root in SceneManager.roots)
            {
                Collect(root.transform, scripts);
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    script.update = script.Method("Update");
                    script.Method("Start")?.Invoke();
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && script.gameObject.activeInHierarchy)
                {
                    script.update?.Invoke();
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                foreach (MonoBehaviour.Repeating call in script.repeating.ToArray())
                {
                    while (call.due <= time)
                    {
                        call.due += call.rate;
                        call.call();
                    }
                }
            }
            time += deltaTime;
        }

        /// <summary>
        /// Lets seconds of game time pass, frame by frame, unless the game quits first.
        /// </summary>
        public static void Run(double seconds)
        {
            double end = time + seconds;
            while (time < end && !Application.hasQuit)
            {
                Frame();
            }
        }

        static void Collect(Transform transform, List<MonoBehaviour> scripts)
        {
            foreach (Component component in transform.gameObject.components)
            {
                if (component is MonoBehaviour script)
                {
                    scripts.Add(script);
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                Collect(transform.GetChild(i), scripts);
            }
        }
    }
}
