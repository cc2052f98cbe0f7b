// Stand-in for the Unity engine, which is not rebuilt: only the members that src/ calls, and a
// small player loop of its own (PlayerLoop) that runs the scripts' lifecycle, coroutines, game
// time and saved prefs for real.
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; }

        public void SetActive(bool value) { activeSelf = value; }

        // Awake runs as the component is added.
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            PlayerLoop.Add(component);
            return component;
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; internal set; }

        public void StartCoroutine(IEnumerator routine) { PlayerLoop.StartCoroutine(routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The stand-in's own player loop. A frame starts new behaviours, updates those whose object
    /// is active, then resumes the coroutines that are due.
    /// </summary>
    public static class PlayerLoop
    {
        class Routine
        {
            public IEnumerator body;
            public int frame; // the frame it yielded in
            public double wakeAt; // game time
        }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        static double gameTime;
        internal static bool quitAsked;

        public static bool quit { get; private set; }

        // Starts afresh with no objects, and reads the saved prefs back.
        public static void Reset()
        {
            behaviours.Clear();
            started.Clear();
            routines.Clear();
            frame = 0;
            gameTime = 0;
            quitAsked = quit = false;
            Time.timeScale = 1;
            PlayerPrefs.Load();
            Social.Active = new Local();
            Advertisement.initialized = false;
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        internal static void StartCoroutine(IEnumerator body)
        {
            Routine routine = new Routine { body = body };
            if (Resume(routine))
            {
                routines.Add(routine);
            }
        }

        // One frame of the given length; the keys are held during it.
        public static void Frame(float length, params KeyCode[] keys)
        {
            frame++;
            gameTime += length * Time.timeScale;
            Input.held.UnionWith(keys);
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.gameObject.activeSelf && started.Add(b))
                {
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.gameObject.activeSelf)
                {
                    Call(b, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.frame < frame && gameTime >= routine.wakeAt && !Resume(routine))
                {
                    routines.Remove(routine);
                }
            }
            Input.held.Clear();
            if (quitAsked && !quit)
            {
                Quit();
            }
        }

        // Frames of a fixed length for a span of real time; returns the time they took.
        public static float Run(float span, float frameLength)
        {
            int frames = (int)(span / frameLength);
            for (int i = 0; i < frames && !quit; i++)
            {
                Frame(frameLength);
            }
            return frames * frameLength;
        }

        // The game goes to the background (the home key) or comes back to the front.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                Call(b, "OnApplicationPause", paused);
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours)
            {
                Call(b, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
            quit = true;
        }

        static bool Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return false;
            }
            routine.frame = frame;
            routine.wakeAt = routine.body.Current is WaitForSeconds wait ? gameTime + wait.seconds : 0;
            return true;
        }

        // The scripts' messages are private, so they are found by name, as the engine does.
        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, args.Select(a => a.GetType()).ToArray());
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;

        // The stand-in plays the Android build that the game targets.
        public static RuntimePlatform platform => RuntimePlatform.Android;

        // The loop stops after the current frame.
        public static void Quit() { PlayerLoop.quitAsked = true; }
    }

    public enum SystemLanguage { English, Russian }

    public enum RuntimePlatform { Android }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    // The phone's vibration motor is a device: the buzz is a line on the console screen.
    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("[the phone buzzes]"); }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        // Halfway goes to the even number.
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
    }

    // The player's log file, beside the prefs; the screen stays for the game.
    public static class Debug
    {
        public static void Log(object message)
        {
            File.AppendAllText(PlayerPrefs.PathOf("Player.log"), message + "\n");
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt, in the folder that PLAYER_DATA names (else the working folder),
    /// which is written on Save and at quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

        internal static string PathOf(string file) =>
            Path.Combine(Environment.GetEnvironmentVariable("PLAYER_DATA") ?? "", file);

        internal static void Load()
        {
            prefs.Clear();
            Directory.CreateDirectory(PathOf(".")); // as the phone's data folder always exists
            string path = PathOf("PlayerPrefs.txt");
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('\t');
                    prefs[pair[0]] = pair[1];
                }
            }
        }

        public static void Save()
        {
            File.WriteAllLines(PathOf("PlayerPrefs.txt"), prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) =>
            prefs.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;

        public static float GetFloat(string key) =>
            prefs.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;

        public static void SetInt(string key, int value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static void SetFloat(string key, float value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser => Active.localUser;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }

    // Social's platform until another is activated: no service, so nobody signs in.
    public class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser => this;
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback) { callback(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
        public void ShowAchievementsUI() { }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
