// Stand-in for the Unity engine (not Unity's code): saved preferences, the application, logging, resources,
// and a sign-in and leaderboard service that signs in at once and keeps the boards in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Every set rewrites the whole file straight away, while Unity writes preferences to disk
        /// on quit or on PlayerPrefs.Save.
        /// </summary>
        static void Set(string key, object value)
        {
            values[key] = value;
            System.IO.File.WriteAllLines(File, values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
        }

        internal static void Load()
        {
            values.Clear();
            if (!System.IO.File.Exists(File)) return;
            foreach (var row in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 3)))
                values[row[1]] = row[0] == "int" ? int.Parse(row[2]) : row[2];
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public sealed class AsyncOperation { }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; }
        public static NetworkReachability internetReachability { get; internal set; }

        // The scene is loaded at the end of the current frame.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            Host.pendingLevel = name;
            return new AsyncOperation();
        }

        /// <summary>
        /// Only prints the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[open url] " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
        public static void LogError(object message) => Console.WriteLine("[error] " + message);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Host.resources.TryGetValue(path, out var o) ? o as T : null;
    }

    public sealed class LocalUser
    {
        internal bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public static class Social
    {
        internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();
        public static LocalUser localUser { get; internal set; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated) boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[leaderboard]" + string.Concat(boards.Select(b => " " + b.Key + ": " + b.Value)));
        }
    }
}
