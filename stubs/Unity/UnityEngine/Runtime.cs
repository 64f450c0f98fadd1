// Stand-in for Unity's runtime services: Time (simulated), Debug (to standard error), Application
// (paths from the player's settings, scene loading), Screen, Input (driven by the player),
// PlayerPrefs (a file in persistentDataPath), Network, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime = Engine.FrameStep, timeScale = 1;
        public static int frameCount;
        /// <summary>
        /// In this stub these three read simulated values: realtimeSinceStartup is the same as
        /// time, timeSinceLevelLoad is not reset when a level loads, and unscaledDeltaTime follows
        /// deltaTime whatever timeScale is. Unity uses real elapsed time, resets on load and
        /// ignores timeScale.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
        public static float timeSinceLevelLoad { get { return time; } }
        public static float unscaledDeltaTime { get { return deltaTime; } }
    }

    public static class Debug
    {
        public static TextWriter Output = Console.Error;
        public static void Log(object message) { Output.WriteLine(message); }
        public static void LogWarning(object message) { Output.WriteLine("warning: " + message); }
        /// <summary>What was logged as an error or exception, oldest first; a test clears it.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static void LogError(object message) { Record("error: " + message); }
        public static void LogException(Exception e) { Record("exception: " + e); }
        static void Record(string line) { Errors.Add(line); Output.WriteLine(line); }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The player's data folder (its --data option, or a temp folder in a test).</summary>
        public static string DataRoot = Path.Combine(Path.GetTempPath(), "game-data");
        public static string persistentDataPath { get { return Dir("persistent"); } }
        public static string temporaryCachePath { get { return Dir("cache"); } }
        public static string dataPath { get { return Dir("data"); } }
        public static string streamingAssetsPath { get { return Path.Combine(Assets.Root, "StreamingAssets"); } }
        static string Dir(string name)
        {
            string dir = Path.Combine(DataRoot, name);
            Directory.CreateDirectory(dir);
            return dir;
        }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isPlaying = true;
        public static string loadedLevelName { get; internal set; }
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { Engine.RequestLevel(name, null); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.RequestLevel(name, op);
            return op;
        }
    }

    public struct Resolution { public int width, height, refreshRate; }
    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Mouse and touch, set by the console player's draw command (a device stand-in).</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool MouseHeld, MouseDown;
        public static readonly List<Touch> Touches = new List<Touch>();
        public static int touchCount { get { return Touches.Count; } }
        public static Touch GetTouch(int i) { return Touches[i]; }
        public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && MouseDown; }
        /// <summary>
        /// GetMouseButtonUp and GetKeyDown always return false in this stub, unlike Unity, which
        /// reports real releases and key presses.
        /// </summary>
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }
    public enum KeyCode { None, Escape, Home, Menu, Backspace, Return }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string File_ { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(File_) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(File_)) : new Dictionary<string, object>();
                return values;
            }
        }
        /// <summary>Forgets the loaded values, so the next read comes from the (new) data folder.</summary>
        public static void Reload() { values = null; }
        /// <summary>
        /// Every Set, DeleteKey and DeleteAll writes the file at once. Unity keeps changes in
        /// memory until Save or quit.
        /// </summary>
        static void Put(string key, object value) { Values[key] = value; Save(); }
        public static void Save() { File.WriteAllText(File_, JsonConvert.SerializeObject(Values)); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string key, int value) { Put(key, value); }
        public static void SetFloat(string key, float value) { Put(key, value); }
        public static void SetString(string key, string value) { Put(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int d) { return Values.TryGetValue(key, out object v) ? Convert.ToInt32(v) : d; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float d) { return Values.TryGetValue(key, out object v) ? Convert.ToSingle(v) : d; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string d) { return Values.TryGetValue(key, out object v) ? Convert.ToString(v) : d; }
    }

    public class NetworkPlayer { public string ipAddress = "127.0.0.1"; }
    public static class Network { public static NetworkPlayer player = new NetworkPlayer(); }

    public class UnityException : Exception { public UnityException(string message) : base(message) { } }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
