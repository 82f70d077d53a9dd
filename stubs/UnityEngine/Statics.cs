// A stand-in for the Unity engine: time, input, screen, application, log, resources and GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { A, D, J, K, N, P, S, W, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Keypad1, Joystick1Button3 }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static string Name(KeyCode key) => key switch
        {
            KeyCode.Escape => "escape",
            KeyCode.UpArrow => "up",
            KeyCode.DownArrow => "down",
            KeyCode.LeftArrow => "left",
            KeyCode.RightArrow => "right",
            KeyCode.Keypad1 => "[1]",
            KeyCode.Joystick1Button3 => "joystick 1 button 3",
            _ => key.ToString().ToLowerInvariant(),
        };

        // "joystick button N" stands for button N of any joystick.
        static bool In(HashSet<string> keys, string name) => keys.Contains(name)
            || name.StartsWith("joystick button ") && keys.Any(k => k.StartsWith("joystick ") && k.EndsWith(name.Substring(8)));

        /// <summary>
        /// A fixed mapping stands in for Unity's Input Manager. Jump reads space, Fire1 reads left
        /// ctrl, and any other name is read as a key name. Unity instead throws for a button that
        /// is not set up.
        /// </summary>
        static string Button(string name) => name == "Jump" ? "space" : name == "Fire1" ? "left ctrl" : name;

        public static bool GetKey(string name) => In(held, name);
        public static bool GetKeyDown(string name) => In(down, name);
        public static bool GetKeyUp(string name) => In(up, name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(Name(key));
        public static bool GetButtonDown(string buttonName) => GetKeyDown(Button(buttonName));
        public static bool GetButtonUp(string buttonName) => GetKeyUp(Button(buttonName));
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool anyKey => held.Count > 0;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080, unlike Unity, which reports the real screen or window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.levelAsked = name;
        public static void LoadLevel(int index) => Engine.levelAsked = index;
        public static void Quit() => Engine.QuitAsked = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Logs.Add(new Engine.LogLine(Time.time, message?.ToString()));
    }

    public static class Resources
    {
        /// <summary>A texture where Resources/name.png lies beside the program, else null.</summary>
        public static Object Load(string path)
            => File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
    }

    public class GUIStyle { }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle();
    }

    /// <summary>Records what is drawn; a button is pressed by the host, by its text.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static void Label(Rect position, string text) => Engine.Gui.Add(new Engine.GuiItem("label", position, text));
        public static void Box(Rect position, string text) => Engine.Gui.Add(new Engine.GuiItem("box", position, text));
        public static void Box(Rect position, string text, GUIStyle style) => Box(position, text);

        public static bool Button(Rect position, string text)
        {
            Engine.Gui.Add(new Engine.GuiItem("button", position, text));
            return Engine.buttonAsked == text;
        }
    }
}
