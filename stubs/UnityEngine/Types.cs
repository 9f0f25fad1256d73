// Stand-in for the Unity engine: values, time, input, logging, the application and scene loading,
// the Android bridge and the attributes the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // The upper bound is left out; an empty range gives min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : source.Next(min, max);
        }
    }

    public enum LogType { Log, Exception }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Write(Convert.ToString(message), LogType.Log);
        }

        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace == null ? string.Empty : exception.StackTrace.Split('\n')[0].Trim();
            Application.Write(exception.GetType().Name + ": " + exception.Message + " " + where, LogType.Exception);
        }
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Space, Return, Escape, Delete
    }

    public static class Input
    {
        internal static KeyCode? down;

        // True in the one frame after the host pressed the key.
        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }

        public static void PressKey(KeyCode key)
        {
            down = key;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        // The game is built for Android phones.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void OpenURL(string url)
        {
            // This only writes the address to the log; Unity opens it in the device's browser or
            // in the app that handles it.
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Engine.Quit();
        }

        internal static void Write(string text, LogType type)
        {
            Console.WriteLine(text);
            // Listeners always get an empty stack trace here; Unity passes the trace of the
            // message.
            if (logMessageReceived != null) logMessageReceived(text, string.Empty, type);
        }
    }

    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            // No Java field is read. The result is a new object named after the field, and a T
            // that an AndroidJavaObject cannot be cast to throws; Unity returns the field's value.
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            // This only logs the call; Unity invokes the Java method.
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is loaded at the end of the frame, in place of the one now loaded.
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
