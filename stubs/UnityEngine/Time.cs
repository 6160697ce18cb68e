// Part of the stand-in for the Unity engine: Time, advanced by the player's frames.
namespace UnityEngine
{
    /// <summary>Game time: advanced by EngineLoop.RunFrame, never by the wall clock.</summary>
    public static class Time
    {
        private static float scale = 1f;

        /// <summary>Seconds of (scaled) game time since the start.</summary>
        public static float time { get; private set; }

        /// <summary>Scaled seconds the current frame lasts.</summary>
        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        /// <summary>Seconds of frames run since the start, whatever the time scale.</summary>
        public static float realtimeSinceStartup { get; private set; }

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        internal static void Advance(float dt)
        {
            if (dt < 0f)
            {
                dt = 0f;
            }
            frameCount++;
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * scale;
            time += deltaTime;
        }

        internal static void ResetClock()
        {
            scale = 1f;
            time = 0f;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            realtimeSinceStartup = 0f;
            frameCount = 0;
        }
    }
}
