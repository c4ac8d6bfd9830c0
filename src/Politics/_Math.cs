namespace Politics
{
	public static class _Math
	{
		internal static int RoundDown(float x)
		{
			return (int)System.Math.Floor(x);
		}

		/// <summary>
		/// Maps x from x0..x1 onto y0..y1; clamp keeps the result inside y0..y1.
		/// </summary>
		internal static float Linear(float x, float x0, float x1, float y0, float y1, bool clamp)
		{
			float t = (x - x0) / (x1 - x0);
			if (clamp)
			{
				t = System.Math.Clamp(t, 0f, 1f);
			}
			return y0 + t * (y1 - y0);
		}

		internal static bool Inside(float v, float min, float max)
		{
			return v >= min && v <= max;
		}
	}
}
