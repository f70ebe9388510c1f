// Stand-in for Unity's player loop and its static services: Time, Debug, Application, Handheld, PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Not a Unity API: the host's handle on the stand-in engine. A frame is 0.02 s of real time:
    /// Awake, Start, FixedUpdate, Update, then Invoke timers, coroutines and tweens, then the
    /// objects destroyed during the frame and a requested scene load.
    /// </summary>
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        public static int frameCount;
        public static float time, realtime;
        /// <summary>Every line that Debug wrote, and how many of them were errors.</summary>
        public static readonly List<string> Log = new List<string>();
        public static int Errors;
        public static string SceneName;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string pendingScene;
        static float fixedTime;

        class Timer { public MonoBehaviour owner; public string method; public float due; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float due; public int frame; }

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        internal static void RequestScene(string name)
        {
            if (!scenes.ContainsKey(name)) Debug.LogError("Scene '" + name + "' couldn't be loaded");
            else pendingScene = name;
        }

        /// <summary>Destroys every object and builds the scene now, as at the end of a frame.</summary>
        public static void LoadNow(string name)
        {
            foreach (var o in objects.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            timers.Clear();
            routines.Clear();
            DG.Tweening.DOTween.KillAll();
            pendingScene = null;
            SceneName = name;
            scenes[name]();
        }

        public static void Step()
        {
            frameCount++;
            // deltaTime is fixed at 0.02 s times timeScale each frame, where Unity measures it
            // from the real frame.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            time += Time.deltaTime;
            realtime += FrameSeconds;
            // Awake waits for the next frame here; Unity calls it as soon as the object is created
            // or activated.
            foreach (var b in Scripts().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var b in Scripts().Where(b => b.awoken && !b.started && Running(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
            for (fixedTime += Time.deltaTime; fixedTime >= FrameSeconds * 0.999f; fixedTime -= FrameSeconds)
                foreach (var b in Scripts().Where(b => b.started && Running(b))) Send(b, "FixedUpdate");
            foreach (var b in Scripts().Where(b => b.started && Running(b))) Send(b, "Update");
            foreach (var t in timers.ToArray())
            {
                if (t.owner.destroyed) timers.Remove(t);
                else if (time >= t.due)
                {
                    timers.Remove(t);
                    if (!Send(t.owner, t.method)) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                }
            }
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frameCount > r.frame && time >= r.due) Advance(r);
            }
            DG.Tweening.DOTween.Step(Time.deltaTime, FrameSeconds);
            foreach (var o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene != null) LoadNow(pendingScene);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--) Step();
        }

        static MonoBehaviour[] Scripts() { return components.OfType<MonoBehaviour>().ToArray(); }

        static bool Running(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

        internal static T Register<T>(T c, GameObject owner) where T : Component
        {
            c.owner = owner;
            owner.components.Add(c);
            components.Add(c);
            return c;
        }

        internal static void QueueDestroy(Object o) { if (o != null) destroyQueue.Add(o); }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            // A Transform on its own falls through both branches and is skipped silently; Unity
            // logs an error for it.
            if (o is GameObject g)
            {
                for (int i = g.transform.childCount - 1; i >= 0; i--) DestroyNow(g.transform.GetChild(i).gameObject);
                g.transform.SetParent(null, false);
                // The removed scripts get no OnDisable or OnDestroy, which Unity sends.
                foreach (var c in g.components) Remove(c);
                objects.Remove(g);
                g.destroyed = true;
            }
            else if (o is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                Remove(c);
            }
        }

        static void Remove(Component c)
        {
            c.destroyed = true;
            components.Remove(c);
        }

        /// <summary>Calls a script's method by name, private too; false if it has none.</summary>
        public static bool Send(object target, string method, params object[] args)
        {
            var m = FindMethod(target.GetType(), method, args.Length);
            if (m == null) return false;
            Guard(() => m.Invoke(target, args));
            return true;
        }

        public static MethodInfo FindMethod(Type type, string method, int argCount)
        {
            if (methods.TryGetValue((type, method, argCount), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == argCount);
            return methods[(type, method, argCount)] = found;
        }

        /// <summary>Runs script code; an exception is logged as an error, as Unity does.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            timers.Add(new Timer { owner = owner, method = method, due = time + delay });
        }

        internal static void AddCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return;
            }
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more = false;
            Guard(() => more = r.body.MoveNext());
            if (!more) { routines.Remove(r); return; }
            r.frame = frameCount;
            // Any other yielded value, a nested IEnumerator included, waits just one frame here;
            // Unity runs a yielded coroutine to its end first.
            r.due = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Forgets all state between runs of the host (tests start from here).</summary>
        public static void Reset()
        {
            scenes[""] = () => { };
            LoadNow("");
            Log.Clear();
            Errors = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Write(Convert.ToString(message)); }

        public static void LogError(object message)
        {
            Engine.Errors++;
            Write("ERROR " + message);
        }

        static void Write(string line)
        {
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        /// <summary>
        /// These three only log; on a device Unity sets, shows or hides the platform's activity
        /// spinner.
        /// </summary>
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Debug.Log("Handheld indicator style " + style); }
        public static void StartActivityIndicator() { Debug.Log("Handheld spinner on"); }
        public static void StopActivityIndicator() { Debug.Log("Handheld spinner off"); }
    }

    /// <summary>Kept in memory for the life of the process, as a device keeps them between scenes.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Holds ints only, where Unity's PlayerPrefs also stores floats and strings and writes
        /// them to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped; in Unity it draws a header above the field in the Inspector.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
