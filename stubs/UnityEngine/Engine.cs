// Stand-in for the Unity engine: not the engine, only what the scripts in src/ call, plus the
// host's side (frame loop, trigger contacts, prefabs, input) that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host: runs frames, plays trigger contacts and makes prefabs.
    /// </summary>
    public static class Engine
    {
        public static bool quitting;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static double time;
        internal static int frame;

        public static void Step(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var go in objects.Where(o => o.live).ToList())
            {
                var body = go.GetComponent<Rigidbody2D>();
                if (body != null) go.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            foreach (var b in Behaviours())
            {
                if (!b.started && b.gameObject.live)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            Run("Update");
            foreach (var r in routines.ToList())
            {
                if (r.owner.gameObject.destroyed) routines.Remove(r);
                else if (r.frame != frame && time >= r.due && !r.Next()) routines.Remove(r);
            }
            Run("LateUpdate");
            foreach (var go in objects.Where(o => o.destroyAt <= time).ToList()) go.Remove();
            SceneManager.LoadPending();
            Input.Release();
        }

        public static void Reset()
        {
            foreach (var go in objects.ToList()) go.Remove();
            routines.Clear();
            SceneManager.Clear();
            Input.Clear();
            Time.timeScale = 1;
            Time.deltaTime = 0;
            time = 0;
            frame = 0;
            quitting = false;
        }

        public static GameObject Prefab(string name) => new GameObject(name, true);

        public static void Touch(GameObject a, GameObject b) => Contact(a, b, "OnTriggerEnter2D");

        public static void Leave(GameObject a, GameObject b) => Contact(a, b, "OnTriggerExit2D");

        static void Contact(GameObject a, GameObject b, string message)
        {
            var colliderA = a.GetComponent<Collider2D>();
            var colliderB = b.GetComponent<Collider2D>();
            // Only colliders and live objects are checked here. Unity also needs a Rigidbody2D on
            // one side and a collider set as a trigger before it sends the trigger messages.
            if (colliderA == null || colliderB == null || !a.live || !b.live) return;
            foreach (var m in a.components.OfType<MonoBehaviour>().ToList()) Call(m, message, colliderB);
            foreach (var m in b.components.OfType<MonoBehaviour>().ToList()) Call(m, message, colliderA);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Run(string message)
        {
            foreach (var b in Behaviours()) if (b.started && b.gameObject.live) Call(b, message);
        }

        /// <summary>
        /// Calls a message method of a script, public or private, as the engine finds them by name.
        /// </summary>
        internal static void Call(Component target, string message, params object[] args)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // An exception thrown by a script passes out of Engine.Step to the host, whereas Unity
            // logs it and goes on with the frame.
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    /// <summary>
    /// A running coroutine: resumes once scaled time reaches due, never in the frame it last ran.
    /// </summary>
    internal class Routine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator body;
        internal double due;
        internal int frame;

        internal Routine(MonoBehaviour owner, IEnumerator body)
        {
            this.owner = owner;
            this.body = body;
        }

        internal bool Next()
        {
            if (!body.MoveNext()) return false;
            due = Engine.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
            frame = Engine.frame;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { A, D, E, Q, Space, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        /// <summary>Host side: the key is down during the next frame only.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>Host side: the axis keeps this value until set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Release() => pressed.Clear();

        internal static void Clear()
        {
            pressed.Clear();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Unity closes the player and ignores this call in the editor; this stub only logs and
        /// sets Engine.quitting, so the run goes on.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit: the game quits");
            Engine.quitting = true;
        }
    }

    /// <summary>
    /// Whole-number settings kept in a file in the working folder, so a save outlives the run.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity keeps these values in platform storage and writes them on Save or on quit; this
        /// stub keeps them in a text file and rewrites that file on each SetInt.
        /// </summary>
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, int> Load() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static void DeleteAll() => File.Delete(file);
    }
}
