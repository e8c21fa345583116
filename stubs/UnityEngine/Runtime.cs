// A stand-in for the Unity engine: input, time, application, resources and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        S,
        U,
        W,
        Y,
        Space,
        Return,
        KeypadEnter,
        Escape,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        RightShift,
        Mouse0,
        Mouse1
    }

    public static class Input
    {
        /// <summary>
        /// The project's axes by name: the negative and the positive key.
        /// </summary>
        public static readonly Dictionary<string, (KeyCode negative, KeyCode positive)> axes = new Dictionary<string, (KeyCode, KeyCode)>();
        internal static ICollection<KeyCode> held = Array.Empty<KeyCode>();
        internal static bool pressed;

        /// <summary>
        /// True on the frame that the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return pressed && held.Contains(key);
        }

        /// <summary>
        /// -1, 0 or 1 from the axis's keys held.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            (KeyCode negative, KeyCode positive) axis = axes[axisName];
            return (held.Contains(axis.positive) ? 1f : 0f) - (held.Contains(axis.negative) ? 1f : 0f);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return Engine.Step; }
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>
        /// The text asset Resources/PATH.txt beside the program, or null.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the scene at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
