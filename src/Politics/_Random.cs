namespace Politics
{
	/// <summary>
	/// Game-wide random numbers, all drawn from Value so a reseed affects every draw.
	/// </summary>
	public static class _Random
	{
		internal static System.Random Value = new System.Random();

		/// <summary>
		/// The maximum is excluded, as in Unity's integer Range.
		/// </summary>
		internal static int Range(int min, int max)
		{
			return max > min ? Value.Next(min, max) : min;
		}

		/// <summary>
		/// The maximum is included.
		/// </summary>
		internal static float Range(float min, float max)
		{
			return min + (float)Value.NextDouble() * (max - min);
		}

		internal static bool Probability(float p)
		{
			return Value.NextDouble() < p;
		}
	}
}
