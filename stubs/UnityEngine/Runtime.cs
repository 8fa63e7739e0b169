// Stand-in for Unity's runtime services: Time, Input, Screen, Application, PlayerPrefs, Debug and
// the language of the system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 1f / 60f;
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; internal set; }
        internal static bool mouseDown;
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 in this stub, unlike Unity, which reports the real
        /// screen or window size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>
        /// This is always true in this stub, unlike Unity, where it is false in edit mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        // The last URL the game asked to open.
        public static string OpenedURL { get; internal set; }

        /// <summary>
        /// In this stub the URL is only recorded and printed, unlike Unity, which opens it in the
        /// system browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            OpenedURL = url;
            Console.WriteLine("[open url] " + url);
        }

        // From LANG: zh_TW and zh_HK are Traditional Chinese, other zh Simplified.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK")) return SystemLanguage.ChineseTraditional;
                if (lang.StartsWith("zh")) return SystemLanguage.ChineseSimplified;
                if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
                if (lang.StartsWith("ko")) return SystemLanguage.Korean;
                return SystemLanguage.English;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".puzzle-game");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    // Kept in a file under persistentDataPath, read and written on each call.
    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Dictionary<string, string> Load()
        {
            if (!File.Exists(FilePath)) return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
        }
        static void Set(string key, string value)
        {
            Dictionary<string, string> d = Load();
            d[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(d));
        }
        public static bool HasKey(string key) { return Load().ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine("[log] " + message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("[warning] " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("[error] " + message); }
    }
}
