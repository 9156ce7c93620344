// Stand-in for UnityEngine.Random: the engine's static generator, backed by System.Random and
// seedable with InitState. value and float Range include both ends; int Range excludes the maximum.
using System;

namespace UnityEngine
{
    public static class Random
    {
        // 2^24 steps, so 0 and 1 can both come out.
        private const int Steps = 1 << 24;

        private static System.Random _random = new System.Random(Environment.TickCount);

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>A number in [0, 1], both ends included.</summary>
        public static float value
        {
            get { return _random.Next(Steps + 1) / (float)Steps; }
        }

        /// <summary>A number in [min, max], both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>A number in [min, max); min when they are equal; (max, min] when max is less.</summary>
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return _random.Next(min, max);
            }
            if (min == max)
            {
                return min;
            }
            return _random.Next(max + 1, min + 1);
        }
    }
}
