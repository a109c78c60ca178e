// Stand-in for UnityEngine.Random: System.Random underneath, reseeded by InitState(seed) so a run can be repeated.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

		// float: min and max both inclusive.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// int: max exclusive; equal bounds give min; reversed bounds give a value in (max, min].
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (max > min) return min + (int)(rng.NextInt64((long)max - min));
			return max + 1 + (int)(rng.NextInt64((long)min - max));
		}

		// 0 to 1 inclusive.
		public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }
	}
}
