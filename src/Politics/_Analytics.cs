using System.Collections.Generic;

namespace Politics
{
	/// <summary>
	/// Records game events by name with their count; nothing is sent anywhere.
	/// </summary>
	public static class _Analytics
	{
		internal static Dictionary<string, int> Events = new Dictionary<string, int>();

		internal static void Add(string name)
		{
			if (!Main.analytics)
			{
				return;
			}
			Events.TryGetValue(name, out int count);
			Events[name] = count + 1;
			Log.ENGINE("ANALYTICS", name);
		}
	}
}
