// Stand-in for the Unity engine: frame time, advanced by Engine.Frame, and the input that the start feeds in.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }

        public static float time { get; private set; }

        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float frameTime)
        {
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

    public static class Input
    {
        private static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        // The start's hand: the key goes down at the next frame.
        public static void PressKey(KeyCode key)
        {
            queued.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(queued);
            queued.Clear();
        }
    }

    public static class Screen
    {
        public static int width
        {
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
