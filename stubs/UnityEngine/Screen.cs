// Part of the stand-in for the Unity engine: Screen, a fixed phone-sized screen.
namespace UnityEngine
{
    /// <summary>How the screen is turned.</summary>
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        Landscape = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    /// <summary>Sleep timeout constants.</summary>
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>The screen: 720x1280 portrait unless the player or a test sets another size.</summary>
    public static class Screen
    {
        public const int DefaultWidth = 720;
        public const int DefaultHeight = 1280;

        public static int width { get; private set; } = DefaultWidth;

        public static int height { get; private set; } = DefaultHeight;

        public static float dpi { get; set; } = 320f;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;

        public static bool autorotateToPortrait { get; set; } = true;

        public static bool autorotateToPortraitUpsideDown { get; set; }

        public static bool autorotateToLandscapeLeft { get; set; }

        public static bool autorotateToLandscapeRight { get; set; }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static bool fullScreen { get; set; } = true;

        public static Rect safeArea
        {
            get { return new Rect(0f, 0f, width, height); }
        }

        /// <summary>Sets the screen size (player program, tests, or the game itself).</summary>
        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }

        internal static void ResetState()
        {
            width = DefaultWidth;
            height = DefaultHeight;
            orientation = ScreenOrientation.Portrait;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }
}
