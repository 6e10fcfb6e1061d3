// Stand-in for the Unity engine's platform services (not rebuilt): application, stored prefs,
// resources, time, screen and input. The host sets the platform, the screen and each frame's
// input; what the application is asked to do is printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer }
    public enum ScreenOrientation { Landscape }
    public enum TouchPhase { Began, Moved, Ended }
    public enum KeyCode { Escape, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel => Engine.loadedLevel;
        public static string loadedLevelName => Engine.SceneName(Engine.loadedLevel);

        public static void LoadLevel(string name) => Engine.Request(Engine.IndexOf(name));
        public static void LoadLevel(int index) => Engine.Request(index);
        public static void OpenURL(string url) => Engine.Print("engine: OpenURL " + url);

        public static void Quit()
        {
            Engine.Print("engine: Quit");
            Engine.quit = true;
        }

        public static void CaptureScreenshot(string filename, int superSize) =>
            Engine.Print($"engine: CaptureScreenshot {filename} at {superSize}x");
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Resources
    {
        /// <summary>A sprite when Resources/path.png ships beside the program, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            bool ships = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
            return systemTypeInstance == typeof(Sprite) && ships ? new Sprite { name = path } : null;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 960, height = 640;
        public static ScreenOrientation orientation;
    }

    /// <summary>Position is in pixels; a Vector3 here, where Unity's is a Vector2.</summary>
    public struct Touch
    {
        public Vector3 position;
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>
    /// Set by the host before each frame and cleared after it, so a button's down and up and a
    /// key's tap last one frame; the mouse button stays held until the host lets it go.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> tapped = new HashSet<KeyCode>();
        static bool held, down, up;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && tapped.Contains(key);
        public static bool GetKeyDown(KeyCode key) => tapped.Contains(key);
        public static bool GetKeyUp(KeyCode key) => tapped.Contains(key);

        public static void SetMouseButton(bool pressed)
        {
            down = pressed && !held;
            up = !pressed && held;
            held = pressed;
        }

        /// <summary>Pressed and released within the next frame.</summary>
        public static void TapKey(KeyCode key) => tapped.Add(key);

        internal static void EndFrame()
        {
            down = up = false;
            tapped.Clear();
            touches.Clear();
        }
    }
}
