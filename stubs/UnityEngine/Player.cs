// Stand-in for the Unity engine: the player that drives it (Player, not Unity API), Time and Debug.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        public static float frameTime = 1f / 30f;
        public static Action<string> output = Console.WriteLine;
        public static readonly List<Exception> errors = new List<Exception>();
        public static string openedURL;
        public static bool quitRequested;
        static bool booted;

        // Runs the game's [RuntimeInitializeOnLoadMethod] methods once per process, then loads scene 0.
        public static void Boot()
        {
            if (!booted)
            {
                booted = true;
                Type[] types;
                try { types = Assembly.Load("Assembly-CSharp").GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
                foreach (Type t in types)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false) && m.GetParameters().Length == 0)
                        {
                            try { m.Invoke(null, null); }
                            catch (Exception e) { World.Report(e); }
                        }
            }
            SceneManager.LoadScene(0);
        }

        // An object outside every scene (an asset): it and its children never come alive and survive scene loads.
        public static GameObject CreatePrefab(string name)
        {
            GameObject go = new GameObject(name);
            go.scene = null;
            go.live = false;
            return go;
        }

        public static void Frame() => Frame(frameTime);
        public static void Frame(float seconds) => World.Frame(seconds);
        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Wait(float seconds)
        {
            double end = World.unscaledTime + seconds;
            while (World.unscaledTime + 1e-6 < end) Frame();
        }

        public static void Reset()
        {
            World.Clear();
            Input.Clear();
            PlayerPrefs.Unload();
            Android.Permission.granted.Clear();
            Android.Permission.asked.Clear();
            errors.Clear();
            openedURL = null;
            quitRequested = false;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time => (float)World.time;
        public static float unscaledTime => (float)World.unscaledTime;
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Any value is kept here, while Unity rejects a time scale outside 0 to 100 with an error.
        /// </summary>
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Player.output(message == null ? "Null" : message.ToString());
    }
}
