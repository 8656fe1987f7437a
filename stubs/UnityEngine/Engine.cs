// A stand-in for the Unity engine: its log, saved preferences, application state and resource loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        // True, as in the editor.
        public static bool isDebugBuild
        {
            get { return true; }
        }

        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    // Keeps its values in memory for the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        French,
        German,
        Italian,
        Japanese,
        Korean,
        Polish,
        Russian,
        Spanish,
        Ukrainian,
        Unknown
    }

    public static class Application
    {
        // True, as in play mode; a host sets it false for edit mode.
        public static bool isPlaying { get; set; } = true;

        // The device's language: the English name of the process's UI language, else Unknown.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.Parent.Equals(CultureInfo.InvariantCulture))
                    culture = culture.Parent;
                return Enum.TryParse(culture.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }
    }

    public static class Resources
    {
        // Reads Resources/<path>.json beside the running program into a new T named after the file; null where there is none.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;

            T asset = JsonSerializer.Deserialize<T>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            // Searches only GameObjects, so a component type gives an empty array here. Unity also
            // returns loaded components and assets.
            return GameObject.All.Where(type.IsInstanceOfType).ToArray<Object>();
        }
    }
}
