// Stand-ins for the engine's Application and PlayerPrefs. Settings: GAME_DATA (the data folder),
// GAME_OFFLINE (no network), the UI culture (the system language).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Always LinuxPlayer, whatever system the host runs on; Unity reports the actual platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                if (c.Name == string.Empty) return SystemLanguage.English;
                if (c.TwoLetterISOLanguageName == "zh")
                    return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") || c.Name.EndsWith("MO")
                        ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                CultureInfo neutral = c.IsNeutralCulture ? c : c.Parent;
                return Enum.TryParse(neutral.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_OFFLINE"))) return NetworkReachability.NotReachable;
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }

        /// <summary>
        /// Uses the plain SceneManager.LoadScene instead of loading in the background, and the
        /// returned AsyncOperation is a new one not tied to that load.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            SceneManager.LoadScene(levelName);
            return new AsyncOperation();
        }

        /// <summary>
        /// Only prints the URL; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Host.Print("OpenURL " + url); }

        /// <summary>
        /// Sets QuitRequested for the host loop instead of ending the process as Unity does.
        /// </summary>
        public static void Quit()
        {
            Host.Print("Application.Quit");
            Host.QuitRequested = true;
        }
    }

    /// <summary>Kept in GAME_DATA/PlayerPrefs.txt, one "type key value" line each, written on
    /// each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string text = Unescape(p[2]);
                        values[Unescape(p[1])] = p[0] == "i" ? int.Parse(text) : p[0] == "f" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
                    }
                return values;
            }
        }

        /// <summary>
        /// Every change rewrites the whole file at once, where Unity holds changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, values.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Escape(kv.Key) + "\t" + Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

        static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }
    }
}
