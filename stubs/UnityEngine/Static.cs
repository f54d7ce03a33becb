// Stand-in for the Unity engine (UnityEngine), written for this project: Debug, Application, PlayerPrefs, SystemInfo.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        // (kind, message): kind is "Log", "Warning", "Error" or "Exception".
        public static event Action<string, string> OnLog;

        static void Write(string kind, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine("[" + kind + "] " + text);
            var h = OnLog;
            if (h != null) h(kind, text);
        }
        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Settable in this stub, whereas in Unity platform is read-only.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        internal static void Reset() { targetFrameRate = -1; platform = RuntimePlatform.LinuxPlayer; }
        // Quitting destroys the scene's objects, so their OnDestroy runs.
        public static void Quit() { foreach (var go in Engine.AllObjects) if ((object)go.transform.parent == null) Engine.DestroyNow(go); }
    }

    // In memory only; a value read with the getter of another type gives the default, as in Unity.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { prefs[key] = value ?? ""; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { }
    }

    public static class SystemInfo
    {
        static string id;
        /// <summary>
        /// Here the value is only a hash of the machine name, so two machines with the same name
        /// get the same identifier, whereas Unity derives it from device identifiers.
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id == null)
                    using (var sha = SHA1.Create())
                    {
                        var sb = new StringBuilder();
                        foreach (var b in sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))) sb.Append(b.ToString("x2"));
                        id = sb.ToString();
                    }
                return id;
            }
        }
    }
}
