// Stand-in for the Unity engine's static services: time, input, PlayerPrefs, scenes, logging,
// screen, resources, the inspector attributes and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode { None, Escape, Q, E, R }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
    }

    /// <summary>Kept in a plain text file, one key a line: key, type and value, tab-separated.
    /// The file is named by the environment variable PLAYERPREFS_FILE, else PlayerPrefs.txt.</summary>
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, (char type, string value)> prefs;

        static Dictionary<string, (char type, string value)> Prefs
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
                if (path != loadedPath)
                {
                    loadedPath = path;
                    prefs = new Dictionary<string, (char, string)>();
                    if (File.Exists(path))
                        foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                            prefs[parts[0]] = (parts[1][0], parts[2]);
                }
                return prefs;
            }
        }

        static void Set(string key, char type, string value)
        {
            Prefs[key] = (type, value);
            File.WriteAllLines(loadedPath, prefs.Select(p => p.Key + "\t" + p.Value.type + "\t" + p.Value.value));
        }

        static string Get(string key, char type) => Prefs.TryGetValue(key, out var v) && v.type == type ? v.value : null;

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.LoadedScene;
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static void Quit() { Debug.Log("Application.Quit"); Engine.Quitting = true; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values that code may overwrite, unlike Unity's read-only properties, which report
        /// the real window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Resources
    {
        /// <summary>The project ships no resources, so nothing is found.</summary>
        public static Object Load(string path) => null;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>There is no network here: every request ends at once with an error.</summary>
    public class WWW
    {
        public WWW(string url) { error = "Cannot resolve destination host: " + url; }
        public string error { get; }
    }

    /// <summary>
    /// These attributes drop their arguments in this stub, unlike Unity, where they keep them as
    /// fields for the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height = 8) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name => Engine.SceneName(buildIndex);
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.LoadedScene };
        public static void LoadScene(string name) => Engine.RequestLoad(name);
        public static void LoadScene(int index) => Engine.RequestLoad(index);
    }
}
