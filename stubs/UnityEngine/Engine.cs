// Stand-in for the Unity engine's frame loop and its static services (Time, Input, Application,
// Screen, PlayerPrefs, audio, Debug, Camera). Engine is not Unity's: it is the host's handle on
// the loop, scenes registered by name, 60 frames a second, FixedUpdate and physics every 0.02 s of
// scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        public static string[] layers = new string[32];
        public static string scene, pendingScene;
        public static bool quit;
        static float clock, physicsTime;

        class Routine { public MonoBehaviour owner; public IEnumerator routine; public float resumeAt; }
        class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }
        static List<Routine> routines = new List<Routine>();
        static List<Repeat> repeats = new List<Repeat>();

        // Drops every object of the last scene, then builds the named one.
        public static void load(string name)
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            repeats.Clear();
            Physics2D.touching.Clear();
            scene = name;
            pendingScene = null;
            scenes[name]();
        }

        // A prefab is no part of the scene until cloned.
        public static void registerPrefab(string path, GameObject prefab)
        {
            objects.Remove(prefab);
            prefabs[path] = prefab;
        }

        public static void frame()
        {
            // Every frame counts as exactly 1/60 s, whereas Unity measures real elapsed time;
            // targetFrameRate has no effect here.
            Time.unscaledDeltaTime = 1f / 60f;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            foreach (MonoBehaviour b in behaviours())
            {
                if (!b.started && running(b))
                {
                    b.started = true;
                    call(b, "Start");
                }
            }
            physicsTime += Time.deltaTime;
            while (physicsTime >= Time.fixedDeltaTime)
            {
                physicsTime -= Time.fixedDeltaTime;
                foreach (MonoBehaviour b in behaviours())
                    if (running(b)) call(b, "FixedUpdate");
                Physics2D.step();
            }
            foreach (MonoBehaviour b in behaviours())
                if (running(b)) call(b, "Update");
            clock += Time.deltaTime;
            foreach (Routine r in routines.ToArray())
                if (clock >= r.resumeAt && !r.owner.destroyed) step(r);
            foreach (Repeat r in repeats.ToArray())
            {
                for (; clock >= r.next && !r.owner.destroyed; r.next += r.rate)
                    call(r.owner, r.method);
            }
            if (pendingScene != null) load(pendingScene);
        }

        public static void run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60f) && !quit; i++) frame();
        }

        static bool running(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> behaviours()
        {
            return all<MonoBehaviour>(false);
        }

        // The components of type T in the scene, of active objects only when activeOnly.
        internal static List<T> all<T>(bool activeOnly) where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject o in objects.ToArray())
            {
                if (activeOnly && !o.activeInHierarchy) continue;
                foreach (Component c in o.components)
                    if (c is T) found.Add((T)c);
            }
            return found;
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static void call(MonoBehaviour b, string name, object value = null)
        {
            string key = b.GetType().FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !b.destroyed)
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
        }

        internal static void startCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            step(r);
        }

        static void step(Routine r)
        {
            if (!r.routine.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays the routine, and any other yielded value resumes it on
            // the next frame; Unity also waits on a yielded nested coroutine, which this stub does
            // not.
            r.resumeAt = clock + (wait == null ? 0f : wait.seconds);
        }

        internal static void invokeRepeating(MonoBehaviour owner, string method, float time, float rate)
        {
            repeats.Add(new Repeat { owner = owner, method = method, next = clock + time, rate = rate });
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime, unscaledDeltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { Escape }

    // The host feeds the keys down in the next frame and the held axes.
    public static class Input
    {
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        /// <summary>
        /// Returns the fed value at once, with none of the smoothing Unity applies to keyboard
        /// axes. An unknown name gives 0 here, whereas Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// Only sets the flag that stops the host's loop; Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Engine.quit = true; }

        // The scene is loaded at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
                return o == null ? null : o.GetComponent<Camera>();
            }
        }
    }

    public static class Debug
    {
        // Draws nothing: there is no renderer.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
