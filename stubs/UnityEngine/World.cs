// Stand-in for the Unity engine's player loop: scenes made by builders the host registers, the
// frame (Awake, Start, Update, coroutines), input, time, resources and the platform calls. What a
// user would see or hear is written to standard output, a line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class World
    {
        internal class Routine
        {
            public IEnumerator body;
            public double at;
            public int frame;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static double time;
        static int frame;
        static string pending;
        static bool pendingAdditive;
        static AsyncOperation pendingOperation;

        public static bool quit;

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        // Empties the world: no objects, no input held, nothing pending.
        public static void Reset()
        {
            Clear();
            pending = null;
            quit = false;
            Input.mouseHeld = Input.escapeHeld = false;
            Input.EndFrame();
        }

        public static void Load(string scene, bool additive = false)
        {
            if (!additive)
                Clear();
            Console.WriteLine("scene " + scene);
            builders[scene]();
            Begin();
        }

        public static void Frame()
        {
            Begin();
            foreach (MonoBehaviour behaviour in live.ToArray())
                if (behaviour.gameObject.activeSelf)
                    Call(behaviour, "Update");
            time += Time.deltaTime;
            frame++;
            // Routines do not belong to an object, so one keeps running after its behaviour's
            // object is made inactive, where Unity stops it; a scene load clears them all.
            foreach (Routine routine in routines.ToArray())
                if (routine.frame < frame && routine.at <= time)
                    Step(routine);
            Input.EndFrame();
            if (pending != null)
            {
                string scene = pending;
                AsyncOperation operation = pendingOperation;
                pending = null;
                Load(scene, pendingAdditive);
                operation.isDone = true;
                operation.progress = 1;
            }
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour behaviour in live.ToArray())
                Call(behaviour, "OnApplicationPause", paused);
        }

        internal static AsyncOperation Request(string scene, bool additive)
        {
            pending = scene;
            pendingAdditive = additive;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        // Runs the routine to its next yield: WaitForSeconds resumes it once that much frame time
        // has passed, anything else on the next frame.
        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            routine.frame = frame;
            // WaitForEndOfFrame or null resumes on the next frame, where Unity resumes a
            // WaitForEndOfFrame at the end of the current frame.
            routine.at = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            routines.Add(routine);
        }

        static void Clear()
        {
            objects.Clear();
            fresh.Clear();
            live.Clear();
            routines.Clear();
        }

        // Each new behaviour gets Awake, then Start before its first Update.
        static void Begin()
        {
            // Awake waits for the next Begin, in a load or a frame, where Unity calls it inside
            // AddComponent.
            MonoBehaviour[] started = fresh.ToArray();
            fresh.Clear();
            foreach (MonoBehaviour behaviour in started)
                Call(behaviour, "Awake");
            foreach (MonoBehaviour behaviour in started)
            {
                Call(behaviour, "Start");
                live.Add(behaviour);
            }
        }

        static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo found = behaviour.GetType().GetMethod(method, flags);
            if (found == null)
                return;
            try
            {
                found.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 of a second whatever the real time, where Unity's varies from frame to
        /// frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60; } }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        // Set by the host; down and up are true only on the frame the held state changes.
        public static bool mouseHeld;
        public static bool escapeHeld;
        static bool mouseHeldBefore;

        public static bool GetKey(KeyCode key)
        {
            return key == KeyCode.Escape && escapeHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseHeld && !mouseHeldBefore;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !mouseHeld && mouseHeldBefore;
        }

        internal static void EndFrame()
        {
            mouseHeldBefore = mouseHeld;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values are lost when the process ends, where Unity saves them.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            World.quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return World.Request(name, false);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return World.Request(name, true);
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
    }

    public static class Resources
    {
        // A texture named after the file when Resources/<path>.png lies beside the build.
        public static Object Load(string path)
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
                return null;
            return new Texture2D { name = Path.GetFileName(path) };
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
