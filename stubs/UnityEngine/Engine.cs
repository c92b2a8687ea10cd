// A plain stand-in of the Unity engine, not the engine: time, input, the console, scenes and UI text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float timeScale = 1;
    }

    public enum KeyCode { None = 0, Return = 13, Space = 32 }

    /// <summary>The host sets the mouse and the keys pressed for the next frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool leftButtonHeld;
        public static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

        public static bool GetMouseButton(int button) => button == 0 && leftButtonHeld;
        public static bool GetKeyDown(KeyCode key) => keysPressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are not written here: a load is only recorded.</summary>
    public static class SceneManager
    {
        public static readonly List<string> scenesLoaded = new List<string>();
        public static void LoadScene(string sceneName) => scenesLoaded.Add(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
}
