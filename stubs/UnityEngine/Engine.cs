// Stand-in for the Unity engine (not Unity's code): time, randomness, keys, saved settings, logging,
// the application and the attributes the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = Host.FrameTime;
        public static float smoothDeltaTime => deltaTime;
        public static float timeScale { get; set; } = 1;
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        // The int form excludes max, the float form includes it.
        public static int Range(int min, int max) => min < max ? source.Next(min, max) : min;
        public static float Range(float min, float max) => min + (max - min) * (source.Next((1 << 24) + 1) / (float)(1 << 24));
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => Host.key == name;
    }

    /// <summary>
    /// Kept as "key=value" lines in the file that PLAYERPREFS_FILE names, by default playerprefs.txt
    /// in the temporary folder; written at every change, read at the first use after a start.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "playerprefs.txt");

        static Dictionary<string, int> Values()
        {
            if (values == null) {
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath)) {
                    foreach (string line in File.ReadAllLines(FilePath)) {
                        string[] kv = line.Split('=');
                        if (kv.Length == 2 && int.TryParse(kv[1].Trim(), out int v)) values[kv[0].Trim()] = v;
                    }
                }
            }
            return values;
        }

        internal static void Forget() => values = null;

        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print("log: " + message);
        public static void LogError(object message) => Host.Print("log: " + message);
    }

    public static class Application
    {
        // A setting: APP_VERSION, else 1.0.
        public static string version => Environment.GetEnvironmentVariable("APP_VERSION") ?? "1.0";
        public static void OpenURL(string url) => Host.Print("url: " + url);
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName) => Array.IndexOf(builtIn, layerName);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
