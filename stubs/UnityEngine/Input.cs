// Stand-in for the Unity engine: input, screen, application, saved preferences, the log and JSON.
// Input is plain data that the host sets; there is no browser, so OpenURL prints the address.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static int touchCount { get { return touches.Length; } }
        /// <summary>
        /// Unity throws for a button name that is not set up in the input settings; here an unknown
        /// name just reads as not held.
        /// </summary>
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

        /// <summary>Stand-in only: the host holds or lets go of a button.</summary>
        public static void SetButton(string buttonName, bool down)
        {
            if (down) held.Add(buttonName);
            else held.Remove(buttonName);
        }

        /// <summary>Stand-in only: the host releases a key; GetKeyUp sees it until the frame ends.</summary>
        public static void ReleaseKey(KeyCode key) { released.Add(key); }

        internal static void EndFrame() { released.Clear(); }

        internal static void Reset()
        {
            held.Clear();
            released.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
        }
    }

    public enum ScreenOrientation { Portrait, LandscapeRight }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static ScreenOrientation orientation;
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static string loadedLevelName { get { return Engine.LevelName(Engine.loadedLevel); } }

        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void LoadLevel(string name) { Engine.pendingLevel = Engine.LevelIndex(name); }
        public static void Quit() { Engine.quit = true; }
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        /// <summary>
        /// Unity keeps PlayerPrefs on disk across runs; here they live only in memory and are
        /// cleared by Engine.Reset.
        /// </summary>
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { strings[key] = value; }

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    /// <summary>An object's public fields (not properties), with nested serializable classes, arrays and lists.</summary>
    public static class JsonUtility
    {
        class PublicFields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                // Unity's JsonUtility also writes private fields marked SerializeField; here only
                // public instance fields are written and read.
                return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>().ToList();
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new PublicFields() };

        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }
        public static void FromJsonOverwrite(string json, object objectToOverwrite) { JsonConvert.PopulateObject(json, objectToOverwrite, settings); }
    }
}
