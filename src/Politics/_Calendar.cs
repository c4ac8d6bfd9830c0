using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	/// <summary>
	/// The player's calendar: the years so far and the next one. Plan lays out the events of the
	/// next year; a new _Year takes them into its weeks.
	/// </summary>
	[System.Serializable]
	public class _Calendar
	{
		public enum Mode { Replace, Empty }

		internal List<_Year> Years = new List<_Year>();
		internal Dictionary<int, _Element> Planned = new Dictionary<int, _Element>();

		internal _Year Year { get { return Years[Instance.Year - 1]; } }
		internal _Week Week { get { return Year.Weeks[Instance.Week - 1]; } }

		internal void Initialize()
		{
			Plan();
			Years.Add(new _Year(this, 1));
			Plan();
			Years.Add(new _Year(this, 2));
		}

		/// <summary>
		/// Each year: referendum slots to write, remove and change a law, poll slots, two research
		/// votes and the presidential election.
		/// </summary>
		internal void Plan()
		{
			Planned = new Dictionary<int, _Element>() {
				{ 3, new _Poll(null) },
				{ 5, new _Referendum(_Law._Mode.Write, null, null) },
				{ 8, new _VoteResearch() },
				{ 12, new _Referendum(_Law._Mode.Remove, null, null) },
				{ 16, new _Poll(null) },
				{ 20, new _Election() },
				{ 25, new _Referendum(_Law._Mode.Change, null, null) },
				{ 30, new _Poll(null) },
				{ 34, new _VoteResearch() },
				{ 38, new _Referendum(_Law._Mode.Write, null, null) },
				{ 44, new _Poll(null) },
				{ 48, new _Referendum(_Law._Mode.Write, null, null) },
			};
		}

		/// <summary>
		/// Puts an event into the week of that turn: Replace overwrites, Empty only fills a free
		/// week.
		/// </summary>
		internal void Add(_Element element, int turn, Mode mode)
		{
			_Week week = Years.SelectMany(x => x.Weeks).FirstOrDefault(x => x.Turn == turn);
			if (week != null && (mode == Mode.Replace || week.Element == null))
			{
				week.Element = element;
			}
		}
	}
}
