// Stand-in for UnityEngine.QualitySettings and RenderSettings (Unity engine): quality level and fog as plain state.
namespace UnityEngine
{
    /// <summary>The current quality level, one of six (0..5) as in a default Unity project.</summary>
    public static class QualitySettings
    {
        private const int DefaultLevel = 2;
        private static int sLevel = DefaultLevel;

        public static int GetQualityLevel()
        {
            return sLevel;
        }

        public static void SetQualityLevel(int index)
        {
            sLevel = Mathf.Clamp(index, 0, 5);
        }

        internal static void ResetState()
        {
            sLevel = DefaultLevel;
        }
    }

    /// <summary>Scene render settings.</summary>
    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }
}
