// Stand-in for UnityEngine.Screen (Unity engine): the window size as plain settable state.
namespace UnityEngine
{
    /// <summary>Screen size in pixels; the player or a test may set it.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void ResetState()
        {
            width = 1280;
            height = 720;
            fullScreen = false;
        }
    }
}
