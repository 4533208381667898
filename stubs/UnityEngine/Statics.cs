// Stand-in for the Unity engine, not Unity itself: time, input, saved values, logging, the application
// and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;

        /// <summary>The frame's scaled length; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>True while the host holds the key down (Engine.HeldKeys).</summary>
        public static bool GetKey(KeyCode key) => Engine.HeldKeys.Contains(key);
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, where Unity sends the message to its own console and log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.SceneIndex;

        public static void Quit() => Engine.Quit();

        /// <summary>
        /// Only prints the URL, where Unity opens it with the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    /// <summary>Saved values, kept across launches in one plain text file: a line a key, "key TAB int|float TAB value".</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, (string kind, string text)> values;
        static string loadedFrom;

        public static int GetInt(string key) => Get(key, "int", out var text) ? int.Parse(text, CultureInfo.InvariantCulture) : 0;

        public static float GetFloat(string key) => Get(key, "float", out var text) ? float.Parse(text, CultureInfo.InvariantCulture) : 0f;

        public static void SetInt(string key, int value) => Set(key, "int", value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static bool Get(string key, string kind, out string text)
        {
            var found = Values.TryGetValue(key, out var stored) && stored.kind == kind;
            text = stored.text;
            return found;
        }

        static void Set(string key, string kind, string text)
        {
            Values[key] = (kind, text);
            // Rewrites the whole file on every set, where Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            Save();
        }

        static Dictionary<string, (string kind, string text)> Values
        {
            get
            {
                if (values == null || loadedFrom != path)
                {
                    values = new Dictionary<string, (string, string)>();
                    loadedFrom = path;
                    if (File.Exists(path))
                        foreach (var line in File.ReadAllLines(path))
                        {
                            var parts = line.Split('\t');
                            if (parts.Length == 3)
                                values[parts[0]] = (parts[1], parts[2]);
                        }
                }
                return values;
            }
        }

        static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "\t" + pair.Value.kind + "\t" + pair.Value.text);
            File.WriteAllLines(path, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Loads through the host's scene table, at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Engine.RequestLoad(Engine.SceneIndexOf(sceneName));
    }
}
