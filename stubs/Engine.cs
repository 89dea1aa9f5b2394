// Stand-in for Unity's engine services (Time, Input, Debug, Application, JsonUtility, LayerMask,
// Camera, Canvas, CanvasGroup and the inspector attributes): only the members the game's scripts
// and the example call.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Set by the host.</summary>
        public static float deltaTime { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Set by the host each frame.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    /// <summary>Writes to standard error, Unity's player log.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0, bool depthTest = true) { }
    }

    public static class Application
    {
        /// <summary>The folder in PERSISTENT_DATA_PATH, else saves/ under the working directory.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "saves")).FullName;

        public static string version =>
            typeof(Application).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

        public static void Quit()
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                PlayerLoop.Send(b, "OnApplicationQuit");
        }
    }

    /// <summary>Public fields, as JsonUtility writes them.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Piece" };
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        /// <summary>A portrait screen of 1080 x 1920 pixels, 100 pixels a unit, centred on the origin.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3((position.x - 540) / 100, (position.y - 960) / 100, position.z);
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empty: the scripts name this namespace but call nothing in it.</summary>
    public static class SceneManager { }
}
