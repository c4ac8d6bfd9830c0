using System;
using UnityEngine;

namespace Politics
{
	/// <summary>
	/// Opens the window of a calendar week; a page that plans (ID 1) hands its Confirm and
	/// Requirements to the turn button.
	/// </summary>
	public class UICalendar : MonoBehaviour
	{
		public UICalendarSimple Simple;
		public UIGame Game;
		[NonSerialized] internal UICalendarWindow currentWindow;
		[NonSerialized] internal _Year SelectedYear;
		[NonSerialized] internal Action SelectedConfirm;
		[NonSerialized] internal Func<bool> SelectedRequirements;

		/// <summary>
		/// The event of the running week begins when it is first opened; a slot left unfilled
		/// has nothing to show once its week has come.
		/// </summary>
		internal void Open(_Week week)
		{
			if (currentWindow)
			{
				currentWindow.Close();
			}
			_Element element = week.Element;
			if (element == null)
			{
				return;
			}
			if (week.Turn == Instance.Turn && !element.Started)
			{
				element.Started = true;
				element.Begin();
			}
			if (!element.Planned && week.Turn <= Instance.Turn)
			{
				return;
			}
			currentWindow = Instantiate(Lib.Prefab.CalendarWindow, Game.Transform, false);
			currentWindow.Calendar = this;
			currentWindow.Week = week;
			Game.Windows.Add(currentWindow);
			currentWindow.Open(Game);
			currentWindow.Show(element.Page(week));
		}
	}
}
