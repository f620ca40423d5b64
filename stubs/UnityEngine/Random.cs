// Plain stand-in of the Unity engine (see README): random numbers, seeded from UNITY_SEED when set.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator;

        private static System.Random Generator => generator ??= Create();

        private static System.Random Create()
        {
            string seed = Environment.GetEnvironmentVariable("UNITY_SEED");
            if (string.IsNullOrEmpty(seed))
            {
                return new System.Random(Environment.TickCount);
            }
            if (!int.TryParse(seed, out int value))
            {
                throw new FormatException("UNITY_SEED must be a whole number, not '" + seed + "'");
            }
            return new System.Random(value);
        }

        // max is excluded; with max below min the result lies in (max, min], as in Unity.
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return (int)Generator.NextInt64(min, max);
            }
            if (min == max)
            {
                return min;
            }
            return (int)(max + 1 + Generator.NextInt64((long)min - max));
        }

        // Both ends can be returned.
        public static float Range(float min, float max)
        {
            double t = Generator.Next() / (double)(int.MaxValue - 1);
            return (float)(min + (max - min) * t);
        }
    }
}
