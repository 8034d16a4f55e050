// Stand-in for Unity (the host, which no registry serves): the frame loop, time, input, the screen,
// the application and its preferences, with only the members that the scripts and the start call.
// Engine is the host's side, which Unity keeps to itself: the start lists the levels and runs the
// frames, setting Input's fields before each one. What the engine shows is printed, a line an event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string name;
            public float due, repeat;
            public Action run;
        }

        public static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static List<string> drawn = new List<string>();
        public static bool quit;
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static bool loading;
        internal static int levelToLoad = -1;
        static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
        static List<string> drawing = new List<string>();

        public static void Print(string line) => Console.WriteLine(line);

        // An object or renderer shown or hidden: `NAME on` or `NAME off`, but not while a level is built.
        internal static void PrintShown(string name, bool shown)
        {
            if (!loading)
                Print(name + (shown ? " on" : " off"));
        }

        // Replaces every object with those of the level.
        public static void LoadLevel(int index)
        {
            objects.ForEach(Remove);
            objects.Clear();
            timers.Clear();
            destroys.Clear();
            Print($"level {index} {levels[index].name}");
            loading = true;
            levels[index].build();
            loading = false;
        }

        // One frame, in Unity's order.
        public static void Frame()
        {
            Time.frameCount++;
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            Run("Update");
            timers.RemoveAll(t => !t.owner);
            foreach (Timer timer in timers.ToArray())
                if (Due(timer.due) && timers.Contains(timer))
                {
                    if (timer.repeat > 0)
                        timer.due += timer.repeat;
                    else
                        timers.Remove(timer);
                    timer.run();
                }
            Run("LateUpdate");
            drawing = new List<string>();
            Run("OnGUI");
            drawn = drawing;
            foreach (var (obj, due) in destroys.ToArray())
                if (Due(due))
                {
                    destroys.Remove((obj, due));
                    objects.Remove(obj);
                    Remove(obj);
                }
            if (levelToLoad >= 0)
            {
                int index = levelToLoad;
                levelToLoad = -1;
                LoadLevel(index);
            }
        }

        public static List<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

        static bool Runs(Behaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeSelf;

        static void Run(string method)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
                if (behaviour.started && Runs(behaviour))
                    Call(behaviour, method);
        }

        static bool Due(float time) => time <= Time.time + 0.001f;

        // As in Unity, a running behaviour that is destroyed gets OnDisable first.
        static void Remove(GameObject obj)
        {
            foreach (Component component in obj.components)
            {
                if (component is Behaviour behaviour && Runs(behaviour))
                    Call(behaviour, "OnDisable");
                component.destroyed = true;
            }
            obj.destroyed = true;
        }

        internal static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(target, null);

        internal static void Destroy(GameObject obj, float delay) => destroys.Add((obj, Time.time + delay));

        internal static void Draw(string what, Rect position) => drawing.Add(what + " " + position);

        internal static void Schedule(MonoBehaviour owner, string name, float delay, float repeat, Action run) =>
            timers.Add(new Timer { owner = owner, name = name, due = Time.time + delay, repeat = repeat, run = run });

        // Runs a coroutine to its next yield; it goes on after the WaitForSeconds, or the next frame.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                Schedule(owner, null, Math.Max((routine.Current as WaitForSeconds)?.seconds ?? 0, Time.deltaTime), 0, () => Resume(owner, routine));
        }
    }

    public static class Time
    {
        public static int frameCount;
        public static float deltaTime => 1 / 30f;
        public static float time => frameCount / 30f;
    }

    public static class Screen
    {
        static bool cursorLocked;

        public static int width => 800;
        public static int height => 480;

        public static bool lockCursor
        {
            get => cursorLocked;
            set
            {
                if (value != cursorLocked)
                    Engine.Print(value ? "cursor locked" : "cursor free");
                cursorLocked = value;
            }
        }
    }

    public enum KeyCode
    {
        Escape,
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    // Positions are in screen pixels with y from the bottom, as Unity gives them.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseHeld;
        public static float scrollWheel;
        public static KeyCode? keyDown;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;

        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0;
    }

    public static class iPhoneInput
    {
        // A device lying flat, face up.
        public static Vector3 acceleration = new Vector3(0, 0, -1);
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        WindowsPlayer,
        Android,
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;

        // The level loads at the end of the frame.
        public static void LoadLevel(int index) => Engine.levelToLoad = index;

        public static void OpenURL(string url) => Engine.Print("open " + url);

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    // Kept as key=value lines in PlayerPrefs.txt in the current folder, written on Save.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

        public static void SetString(string key, string value) => Prefs[key] = value;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void DeleteAll() => Prefs.Clear();

        public static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message.ToString());
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large,
    }

    // The device's activity indicator: nothing to show here.
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
        }

        public static void StartActivityIndicator()
        {
        }
    }
}
