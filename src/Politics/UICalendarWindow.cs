/*
 * A draggable window for one calendar week. Show picks the page prefab that matches the type of
 * the week's element, creates it as a child with its page ID and a link back, and initializes it.
 * For polls and referendums on page 1, the page's Confirm and Requirements go to the calendar, so
 * the turn button confirms instead of ending the turn. Closing the current window clears those
 * hooks and redraws the game screen and the turn button.
 */
using System;
using UnityEngine;

namespace Politics
{
	/// <summary>
	/// The window of one calendar week, holding the page of its event.
	/// </summary>
	public class UICalendarWindow : UIDrag
	{
		public UICalendarPoll Poll;
		public UICalendarReferendum Referendum;
		public UICalendarResearch Research;
		public UICalendarPerson Person;
		[NonSerialized] internal UICalendarPage currentPage;
		[NonSerialized] internal _Week Week;
		[NonSerialized] internal UICalendar Calendar;
		[NonSerialized] internal int Tutorial;

		internal void Show(int id)
		{
			switch (Week.Element)
			{
				case _Poll poll:
					var pollPage = (UICalendarPoll)Page(Poll, id);
					pollPage.Initialize(poll);
					Select(id, pollPage.Confirm, pollPage.Requirements);
					break;
				case _Referendum referendum:
					var referendumPage = (UICalendarReferendum)Page(Referendum, id);
					referendumPage.Initialize(referendum);
					Select(id, referendumPage.Confirm, referendumPage.Requirements);
					break;
				case _VoteResearch research:
					((UICalendarResearch)Page(Research, id)).Initialize(research);
					break;
				case _Election election:
					((UICalendarPerson)Page(Person, id)).Initialize(election);
					break;
			}
			// RefreshTurn runs after every page, even when no case matched, so the turn button
			// reflects whether a Confirm hook is now set.
			Calendar.Game.RefreshTurn();
		}

		UICalendarPage Page(UICalendarPage prefab, int id)
		{
			currentPage = Instantiate(prefab, Transform, false);
			currentPage.ID = id;
			currentPage.Window = this;
			return currentPage;
		}

		void Select(int id, Action confirm, Func<bool> requirements)
		{
			if (id == 1)
			{
				Calendar.SelectedConfirm = confirm;
				Calendar.SelectedRequirements = requirements;
			}
		}

		/// <summary>
		/// Withdraws a planned referendum, at a cost that falls as its week comes nearer.
		/// </summary>
		public void Withdraw()
		{
			var referendum = currentPage as UICalendarReferendum;
			// Only a referendum on its waiting page, ID 3, can be withdrawn, and its cost is
			// charged before the referendum is removed.
			if (referendum && referendum.ID == 3)
			{
				Instance.Party.RemoveMoney(referendum.CostWithdraw);
				referendum.Remove();
			}
		}

		internal void SetPosition(int y)
		{
			yEnd = y;
		}

		internal void SetTutorial(int id)
		{
			Tutorial = id;
		}

		public override void Close()
		{
			base.Close();
			if (Calendar.currentWindow == this)
			{
				Calendar.currentWindow = null;
				Calendar.SelectedConfirm = null;
				Calendar.SelectedRequirements = null;
				Calendar.Game.Refresh();
				Calendar.Game.RefreshTurn();
			}
		}
	}
}
