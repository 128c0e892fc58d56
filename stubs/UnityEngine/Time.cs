// Stand-in for UnityEngine.Time (Unity engine): game time advanced by EngineLoop.RunFrame.
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// Frame timing. time and deltaTime are game time set by EngineLoop; realtimeSinceStartup is
    /// wall-clock time since the engine started.
    /// </summary>
    public static class Time
    {
        private static readonly Stopwatch sClock = Stopwatch.StartNew();

        public static float deltaTime { get; internal set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float realtimeSinceStartup
        {
            get { return (float)sClock.Elapsed.TotalSeconds; }
        }

        internal static void BeginFrame(float delta)
        {
            frameCount++;
            deltaTime = delta;
            time += delta;
        }

        internal static void ResetState()
        {
            deltaTime = 0f;
            time = 0f;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
        }
    }
}
