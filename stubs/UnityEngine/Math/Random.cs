// Stand-in for Unity's Random: static random numbers drawn from one System.Random.
using System;

namespace UnityEngine
{
    public static class Random
    {
        /// <summary>
        /// Unseeded here; Unity's Random can be seeded through InitState.
        /// </summary>
        private static System.Random s_Rng = new System.Random();

        public static float value { get { return s_Rng.Next(0, 16777217) / 16777216f; } }

        public static float Range(float min, float max) { return min + (max - min) * value; }
        public static int Range(int min, int max)
        {
            if (max > min) return s_Rng.Next(min, max);
            if (max == min) return min;
            return min - s_Rng.Next(0, min - max);
        }

        public static Quaternion rotation
        {
            get
            {
                double u1 = s_Rng.NextDouble(), u2 = s_Rng.NextDouble() * Math.PI * 2.0, u3 = s_Rng.NextDouble() * Math.PI * 2.0;
                double a = Math.Sqrt(1.0 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
            }
        }
    }
}
