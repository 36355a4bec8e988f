// Stand-in for UnityEngine.Random: seeded pseudo-random numbers with Unity's range rules.

namespace UnityEngine
{
	public static class Random
	{
		private static System.Random rng = new System.Random();

		public static void InitState(int seed) => rng = new System.Random(seed);

		// Inclusive at both ends.
		public static float value => (float)(rng.Next(0, 16777217) / 16777216.0);

		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

		// The max is exclusive; equal bounds return min; reversed bounds give a value in (max, min].
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (minInclusive < maxExclusive)
				return (int)(minInclusive + (long)(rng.NextDouble() * ((long)maxExclusive - minInclusive)));
			if (minInclusive > maxExclusive)
				return (int)(minInclusive - (long)(rng.NextDouble() * ((long)minInclusive - maxExclusive)));
			return minInclusive;
		}
	}
}
