using System.Collections.Generic;

namespace Politics
{
	[System.Serializable]
	public class _Year
	{
		internal int Number;
		internal List<_Week> Weeks = new List<_Week>();

		/// <summary>
		/// Builds the 52 weeks of game year number (from 1) and takes the calendar's planned
		/// events into them.
		/// </summary>
		public _Year(_Calendar calendar, int number)
		{
			Number = number;
			for (int id = 1; id <= 52; id++)
			{
				var week = new _Week(id, (number - 1) * 52 + id - (Instance.Data.startWeek - 1));
				calendar.Planned.TryGetValue(id, out week.Element);
				Weeks.Add(week);
			}
			calendar.Planned.Clear();
		}
	}
}
