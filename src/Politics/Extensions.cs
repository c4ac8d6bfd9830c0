/*
 * Small list helpers: Median sorts a copy and averages the two middle values for an even count, so
 * 1, 3, 4, 8 gives 3.5, and Random picks an index through _Random.Range.
 */
using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	public static class Extensions
	{
		internal static float Median(List<float> values)
		{
			var sorted = values.OrderBy(x => x).ToList();
			int m = sorted.Count / 2;
			return sorted.Count % 2 == 1 ? sorted[m] : (sorted[m - 1] + sorted[m]) / 2f;
		}

		internal static T Random<T>(this IList<T> list)
		{
			return list[_Random.Range(0, list.Count)];
		}

		/// <summary>
		/// Default (null) when empty.
		/// </summary>
		internal static T RandomOrDefault<T>(this IEnumerable<T> items)
		{
			var list = items.ToList();
			return list.Count > 0 ? list.Random() : default(T);
		}
	}
}
