// Stand-in for Unity's platform services: Application (an Android player), Debug and print to
// standard output, PlayerPrefs in PlayerPrefs.json under persistentDataPath, Time (0.02 s
// frames), Input (keys the host holds for a frame), Screen, JsonUtility, the Inspector
// attributes, and AndroidJavaObject for the phone's Java side, which is not here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { Android }

    public static class Application
    {
        static string dataPath = Path.Combine(AppContext.BaseDirectory, "save");

        /// <summary>
        /// Always Android in this stub; Unity reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string loadedLevelName => Engine.CurrentScene.name;
        public static void LoadLevel(string name) => Engine.RequestScene(Engine.SceneIndex(name));
        /// <summary>
        /// This stub only prints the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static string persistentDataPath
        {
            get => dataPath;
            set { dataPath = value; PlayerPrefs.Unload(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
                        data[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
                return data;
            }
        }

        internal static void Unload() => data = null;

        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static int GetInt(string key) => Data.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => Data.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Each Set rewrites the whole file at once here, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or until the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            Data[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(data,
                new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }
    }

    public static class Time
    {
        /// <summary>
        /// This stub always returns the same step; Unity measures deltaTime for each frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        internal static float time;
    }

    public enum KeyCode { Space }

    public static class Input
    {
        // The host holds a key for one frame, so it goes down in that frame.
        public static bool GetKeyDown(KeyCode key) => Engine.IsHeld(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at a 720 by 1280 portrait screen in this stub; Unity reports the real display
        /// size.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public class UnityException : Exception { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>The phone's Java side is not here: calls are recorded and answer default values.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("new", args); }

        public void Call(string methodName, params object[] args) => Record(methodName, args);
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return default; }
        public void CallStatic(string methodName, params object[] args) => Record(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return default; }

        void Record(string methodName, object[] args) => Calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    /// <summary>There is no network: a request finishes at once with no data.</summary>
    public class WWW
    {
        public WWW(string url) { }
        public void LoadImageIntoTexture(Texture2D texture) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void RaiseSceneLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        internal static void ClearHandlers() => sceneLoaded = null;
    }
}

// The scripts import these namespaces; nothing in them is called.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
