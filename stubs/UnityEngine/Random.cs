// Stand-in for UnityEngine.Random (Unity engine): random numbers.
namespace UnityEngine
{
    /// <summary>Random numbers: the int Range excludes max, the float Range includes it.</summary>
    public static class Random
    {
        private static readonly System.Random sRandom = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : sRandom.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            double t = sRandom.Next(0, int.MaxValue) / (double)(int.MaxValue - 1);
            return (float)(min + t * (max - min));
        }
    }
}
