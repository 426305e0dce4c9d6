// Stand-in for Unity's Random: Range for ints (upper bound excluded) and floats (both ends included).
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }

        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }
}
