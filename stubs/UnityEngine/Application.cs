// Stand-in for the Unity engine: the application (an Android device without network), PlayerPrefs kept in a file,
// Resources read from the build output's Resources folder, and Debug writing to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable = 0
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            // Unity gives a fixed folder for each app; here GAME_DATA_DIR chooses it, else
            // GameData under the working directory.
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.CurrentDirectory, "GameData") : path;
            }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.NotReachable; }
        }

        public static void LoadLevel(string name)
        {
            // Only records the name, where Unity replaces the scene; nothing is unloaded until the
            // start acts on Engine.levelToLoad.
            Engine.levelToLoad = name;
        }

        public static void Quit()
        {
            // Only raises a flag for the start to read, where Unity closes the player.
            Engine.quitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        private static string loadedFrom;
        private static Dictionary<string, JsonElement> values;

        public static int GetInt(string key, int defaultValue)
        {
            JsonElement value;
            return Values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.Number ? value.GetInt32() : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            JsonElement value;
            return Values.TryGetValue(key, out value) && value.ValueKind == JsonValueKind.String ? value.GetString() : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, JsonSerializer.SerializeToElement(value));
        }

        public static void SetString(string key, string value)
        {
            Set(key, JsonSerializer.SerializeToElement(value));
        }

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }

        /// <summary>
        /// Every set rewrites the whole file at once, where Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        private static void Set(string key, JsonElement value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public static class Resources
    {
        // The game loads only text data; anything else has no file here and comes back as null.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
