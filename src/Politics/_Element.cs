using System.Collections;
using UnityEngine;

namespace Politics
{
	/// <summary>
	/// An event of a calendar week. Begin runs when its week comes; Checked is set once it is
	/// done, and only then can the turn go on.
	/// </summary>
	[System.Serializable]
	public abstract class _Element
	{
		private bool done;
		internal bool Started;

		/// <summary>
		/// A slot with nothing planned has nothing to check.
		/// </summary>
		internal bool Checked { get { return done || !Planned; } set { done = value; } }
		[System.NonSerialized] private IEnumerator routine;

		/// <summary>
		/// Whether the player has filled the slot; an unfilled slot is skipped when its week
		/// comes.
		/// </summary>
		internal virtual bool Planned { get { return true; } }
		internal abstract int IconID { get; }
		internal _Icon Icon { get { return new _Icon { Sprite = UI.Sprite(1, IconID) }; } }

		/// <summary>
		/// Page 1 plans and pays, 2 shows the vote or count of this week, 3 waits for its week,
		/// 4 shows the result.
		/// </summary>
		internal int Page(_Week week)
		{
			if (week.Turn > Instance.Turn)
			{
				return Planned ? 3 : 1;
			}
			return week.Turn == Instance.Turn && !Checked ? 2 : 4;
		}

		internal virtual void Begin()
		{
			Checked = true;
		}

		internal void routine_start(IEnumerator r)
		{
			routine_stop();
			Instance.Country.Parliament.currentRoutine = this;
			Main.Mono.StartCoroutine(routine = r);
		}

		internal void routine_stop()
		{
			if (routine != null)
			{
				Main.Mono.StopCoroutine(routine);
				routine = null;
			}
		}

		internal static void RefreshPage()
		{
			UICalendarWindow window = Instance.Game.Calendar.currentWindow;
			if (window && window.currentPage)
			{
				window.currentPage.Refresh();
			}
		}

		public class _Icon
		{
			internal Sprite Sprite;
		}
	}
}
