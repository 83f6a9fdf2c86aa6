// Stand-in for the Unity engine's platform classes: the log, the application, input, the cursor,
// the display (a short fixed list of modes) and the quality and audio settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static bool isFocused => true;
        /// <summary>Set once the game has been asked to quit; the host ends it.</summary>
        public static bool quitRequested { get; private set; }
        public static void Quit() => quitRequested = true;
    }

    public enum KeyCode { Escape, C, I, O, LeftBracket, RightBracket, LeftShift, RightShift }

    /// <summary>Answers from what EngineHost set for the current frame.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool leftMouseUp;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>Held: the host lists only the keys that go down in a frame, so those.</summary>
        public static bool GetKey(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonUp(int button) => button == 0 && leftMouseUp;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    public static class Screen
    {
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 2560, height = 1440, refreshRate = 144 },
        };
        public static Resolution currentResolution { get; private set; } = resolutions[0];
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = Array.Find(resolutions, mode => mode.width == width && mode.height == height);
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int globalTextureMipmapLimit { get; set; }
        public static int antiAliasing { get; set; }
        public static int vSyncCount { get; set; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }
}
