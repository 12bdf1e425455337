// Plain stand-in for Unity's Random (UnityEngine is not available here): real math, called members only.
namespace UnityEngine
{
    public static partial class Random
    {
        private static readonly System.Random rng = new System.Random();

        // 0..1, both ends included.
        public static float value
        {
            get { return rng.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
        }

        // min..max, both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        // min..max-1: max is never returned. Equal bounds give min; when max < min the result
        // lies in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive < maxExclusive) return (int)rng.NextInt64(minInclusive, maxExclusive);
            return (int)(minInclusive - rng.NextInt64(0, (long)minInclusive - maxExclusive));
        }
    }
}
