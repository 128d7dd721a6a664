// Stand-in for UnityEngine.Random: one seedable generator.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        /// <summary>The maximum is included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (float)(generator.NextInt64(0, (long)int.MaxValue + 1) / (double)int.MaxValue);
    }
}
