// Stand-in for the Unity engine: value types, time, settings, preferences and the other small services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color operator /(Color c, float d) => new Color(c.r / d, c.g / d, c.b / d, c.a / d);
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// Can never return max itself, unlike Unity, whose float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    /// <summary>
    /// Settings of the phone, read from environment variables: DATA_DIR, SYSTEM_LANGUAGE, INTERNET.
    /// </summary>
    public static class Application
    {
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "karaoke-data");

        public static SystemLanguage systemLanguage =>
            Enum.TryParse(Environment.GetEnvironmentVariable("SYSTEM_LANGUAGE"), true, out SystemLanguage l) ? l : SystemLanguage.English;

        public static NetworkReachability internetReachability =>
            Environment.GetEnvironmentVariable("INTERNET") == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Always Android in this stub, whereas Unity reports the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            Host.quit = true;
        }
    }

    /// <summary>Preferences kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        static Dictionary<string, string> Load() =>
            File.Exists(FilePath)
                ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Load().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;

        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value.ToString();
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() => File.Delete(FilePath);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed portrait sizes in this stub, while Unity reports the real screen size in
        /// pixels.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Input
    {
        /// <summary>
        /// Only the Cancel button is handled, and only when the host pressed back during this
        /// frame; Unity reads any button set up in its input manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Cancel" && Host.backPressed;
    }

    /// <summary>Missing art: every resource is a blank placeholder that keeps its path as its name.</summary>
    public static class Resources
    {
        /// <summary>
        /// Never gives null here, unlike Unity, which returns null when no asset lies at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            return asset;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        /// <summary>
        /// The rect, pivot and pixelsPerUnit are ignored in this stub; Unity uses them to cut out
        /// and place the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture, name = texture.name };
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, Action> events = new Dictionary<string, Action>();
        public string lastTrigger;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            if (events.TryGetValue(name, out Action action)) Host.Later(action);
        }

        /// <summary>An animation event: the animation that a trigger starts calls the action.</summary>
        public void AddEvent(string trigger, Action action) { events[trigger] = action; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}
