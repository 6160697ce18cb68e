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

    /// <summary>The screen: 720x1280 portrait unless the player or a test sets another size.</summary>
    public static class Screen
    {
        public const int DefaultWidth = 720;
        public const int DefaultHeight = 1280;

        public static int width { get; private set; } = DefaultWidth;

        public static int height { get; private set; } = DefaultHeight;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;

        /// <summary>Sets the screen size (player program, tests, or the game itself).</summary>
        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
        }

        internal static void ResetState()
        {
            width = DefaultWidth;
            height = DefaultHeight;
            orientation = ScreenOrientation.Portrait;
        }
    }
}
