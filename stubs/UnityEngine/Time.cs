// Stand-in for the Unity engine: frame time, advanced by Engine.Frame, and the input that the start feeds in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }

        public static float time { get; private set; }

        public static float timeScale { get; set; } = 1f;

        public static float unscaledDeltaTime { get; private set; }

        internal static void Advance(float frameTime)
        {
            unscaledDeltaTime = frameTime;
            // Unity caps deltaTime at Time.maximumDeltaTime; this stub takes any frame time as
            // given.
            deltaTime = frameTime * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        Q = 113,
        X = 120,
        Z = 122
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }

        public TouchPhase phase { get; set; }

        public Vector2 position { get; set; }
    }

    // What the device delivers, fed in by the start: a key press lasts one frame (down, held, then up the next
    // frame); touches, the mouse and the axes keep what was last fed until fed again.
    public static class Input
    {
        private static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static Touch[] touches = new Touch[0];
        private static readonly bool[] mouseHeld = new bool[3];
        private static readonly bool[] mouseWasHeld = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static void PressKey(KeyCode key)
        {
            queued.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void SetTouches(params Touch[] current)
        {
            touches = current;
        }

        public static void SetMouseButton(int button, bool held)
        {
            mouseHeld[button] = held;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            // Unity keeps GetKey true for every frame a key is held; here it is the same set as
            // GetKeyDown, so it is true on the press frame only.
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return mouseHeld[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseHeld[button] && !mouseWasHeld[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !mouseHeld[button] && mouseWasHeld[button];
        }

        internal static void BeginFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            down.UnionWith(queued);
            up.ExceptWith(down);
            queued.Clear();
        }

        internal static void EndFrame()
        {
            Array.Copy(mouseHeld, mouseWasHeld, mouseHeld.Length);
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 1280 by 720 here, whereas Unity reports the real window size.
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public static class SystemInfo
    {
        // Megabytes, as Unity reports it.
        public static int systemMemorySize
        {
            get { return (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }
    }
}
