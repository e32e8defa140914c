// Stand-in for Unity's runtime services: Time, Input, PlayerPrefs (in memory), Resources, Debug,
// Gizmos, the coroutine yield instructions, the inspector attributes and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale { get { return scale; } set { scale = value; } }
        /// <summary>Inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime { get { return Host.inFixedStep ? fixedDeltaTime : Host.FrameTime * scale; } }
        /// <summary>The real time that a fixed step stands for.</summary>
        public static float fixedUnscaledDeltaTime { get { return fixedDeltaTime / scale; } }
    }

    public enum KeyCode { Space = 32, D = 100, K = 107, L = 108 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    /// <summary>Keys and touches are set by the host (Host.Key, Host.Touches).</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static Touch[] touches = new Touch[0];
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>What the host registered under path, else the text file Resources/path.txt of the build.</summary>
        public static Object Load(string path)
        {
            Object asset;
            if (Host.prefabs.TryGetValue(path, out asset)) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Empty body: nothing is drawn, where Unity draws the line in the Scene view. The same
        /// holds for Gizmos.DrawWireSphere.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame, fixedStep;
        internal double until;
        internal bool stopped;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>
    /// The bounds are dropped, while Unity keeps them in its min and max fields. HeaderAttribute
    /// and ContextMenu likewise drop their text.
    /// </summary>
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// No members, unlike Unity's AsyncOperation, which reports isDone and progress.
    /// </summary>
    public class AsyncOperation : YieldInstruction { }

    /// <summary>Scenes are built by the builders the host registered (Host.RegisterScene).</summary>
    public static class SceneManager
    {
        internal static string active = "";

        /// <summary>
        /// The scene carries only its name, while Unity's Scene also has buildIndex, path and
        /// isLoaded.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene { name = active }; }
        public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }

        /// <summary>Loads at the next frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Host.Later(() => Host.LoadScene(sceneName));
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Here only so that the namespace, which BodyPart names, exists.</summary>
    public enum TimeScope { Today, Week, AllTime }
}
