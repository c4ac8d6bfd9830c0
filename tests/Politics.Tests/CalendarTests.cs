/*
 * Drives calendar events through the same click and box entry points the player uses. Each test
 * starts a fresh game, plans or reaches a poll, referendum, research vote or election, and then
 * checks party money and voters, the element stored on the week, and the calendar page that is
 * open. Week maps a week number onto the current year's list. PlayTo sets the turn counter and
 * presses Turn twice so the chosen week's element resolves. Page reads whichever page the calendar
 * window shows at that moment, so its result depends on the last click.
 */
using System.Linq;
using Xunit;

namespace Politics.Tests
{
	public class CalendarTests
	{
		/// <summary>
		/// Weeks is indexed from zero while tests speak in week IDs starting at 1, so Week(3) reads
		/// index 2.
		/// </summary>
		static _Week Week(int id)
		{
			return Instance.Country.Calendar.Year.Weeks[id - 1];
		}

		/// <summary>
		/// Jumps to the week before and ends that turn, so the week's event runs on the next press.
		/// </summary>
		static void PlayTo(int week)
		{
			// Setting Turn directly skips the weeks in between without running them.
			Instance.Data.Turn = week - 1;
			Game.Click("Game", "Turn");
			// The turn afterwards depends on the week's content: the poll test still reads turn 3
			// and needs one more press to reach 4, while the refused-poll test, with nothing
			// planned, already reads 4.
			Game.Click("Game", "Turn");
		}

		static UICalendarPage Page()
		{
			// currentWindow is null after a load (the save test asserts this), so Page may only be
			// called once a calendar window is open.
			return Lib.UI.Game.Calendar.currentWindow.currentPage;
		}

		[Fact]
		public void PollIsPaidAndItsResultsComputed()
		{
			Game.Start();
			Game.NewGame();
			// Selecting calendar element 2 opens page 1, and poll box 2 sets a price of 18.
			Game.Box("UICalendarElement", 2);
			Assert.Equal(1, Page().ID);
			Game.Click("UICalendarPoll", "OpenPolls");
			Game.Box("UIPollBox", 2);
			Assert.Equal("18", ((UICalendarPoll)Page()).MoneyCost.text);
			// While a plan is pending the turn button reads CONFIRM, and the next press commits
			// it: the turn stays at 1 while 18 moves from party money into the MoneySpent
			// statistic.
			Assert.Equal("CONFIRM", Lib.UI.Game.TurnName.text);
			int money = Instance.Party.Money;
			Game.Click("Game", "Turn");
			Assert.Equal((1, money - 18, 18L), (Instance.Turn, Instance.Party.Money, Statistics.Data.MoneySpent));
			// MoneyValue text starts with the balance followed by " (", so only that prefix is
			// compared.
			Assert.StartsWith(money - 18 + " (", Lib.UI.Game.MoneyValue.text);
			var poll = Assert.IsType<_Poll>(Week(3).Element);
			Assert.Equal((3, 18), (poll.ID, poll.Expenditure));
			// A non-null Data.Directory shows that the commit wrote a save, since the save tests
			// read this field as the save path.
			Assert.NotNull(Instance.Data.Directory);
			Game.Box("UICalendarElement", 2);
			Assert.Equal(3, Page().ID);
			PlayTo(3);
			Assert.True(poll.Checked);
			// Each intData row starts with a party ID, and those IDs must match the active
			// parties. floatData runs parallel to intData, so the player's row index selects its
			// share, which must equal the party's Voters.
			Assert.Equal(Instance.Country.PartiesActive.Select(x => x.ID).OrderBy(x => x), poll.intData.Select(x => x[0]).OrderBy(x => x));
			Assert.Equal(Instance.Party.Voters, poll.floatData[poll.intData.FindIndex(x => x[0] == Instance.Party.ID)]);
			Assert.Equal(4, Page().ID);
			Page().Refresh();
			// One player frame runs before the children are counted, and the directory must hold
			// one child per result row.
			UnityEngine.Player.Frame();
			Assert.Equal(poll.intData.Count, ((UICalendarPoll)Page()).viewDirectory.childCount);
			Game.Click("Game", "Turn");
			Assert.Equal(4, Instance.Turn);
		}

		[Fact]
		public void LawPollRedrawsItsLawsOnce()
		{
			Game.Start();
			Game.NewGame();
			Game.Box("UICalendarElement", 2);
			Game.Click("UICalendarPoll", "OpenPolls");
			Game.Box("UIPollBox", 3);
			Game.Click("Game", "Turn");
			PlayTo(3);
			var page = (UICalendarPoll)Page();
			// After week 3 both the open page and its poll have ID 4.
			Assert.Equal((4, 4), (page.ID, page.Poll.ID));
			page.Refresh();
			UnityEngine.Player.Frame();
			// After Refresh and a frame, the directory must still hold exactly one child per
			// result row, not an extra set.
			Assert.Equal(page.Poll.intData.Count, page.viewDirectory.childCount);
		}

		[Fact]
		public void PollWithoutMoneyIsRefused()
		{
			Game.Start();
			Game.NewGame();
			// With only 5 money the selected element fails its requirements. Money and turn stay
			// unchanged, week 3 is not planned, and the turn button takes the disabled color.
			Instance.Party.Money = 5;
			Game.Box("UICalendarElement", 2);
			Assert.False(Lib.UI.Game.Calendar.SelectedRequirements());
			Game.Click("UICalendarPoll", "OpenPolls");
			Game.Box("UIPollBox", 0);
			Game.Click("Game", "Turn");
			Assert.Equal((1, 5), (Instance.Turn, Instance.Party.Money));
			Assert.False(Week(3).Element.Planned);
			Assert.Equal(UI.DisabledColor, Lib.UI.Game.TurnImage.color);
			// The window is closed before playing on; with nothing planned on week 3, the two
			// presses leave the game at turn 4.
			Lib.UI.Game.Calendar.currentWindow.Close();
			PlayTo(3);
			Assert.Equal(4, Instance.Turn);
		}

		[Fact]
		public void ApprovedReferendumChangesTheSeatLaw()
		{
			Game.Start();
			Game.NewGame();
			// Opening week 25 directly shows exactly two law boxes, and box 1 is chosen and
			// confirmed.
			Lib.UI.Game.Calendar.Open(Week(25));
			Game.Click("UICalendarReferendum", "OpenLaws");
			Assert.Equal(new[] { "Electoral threshold", "Parliament" }, Shown<UILawBox>().Select(x => x.Name.text));
			Game.Box("UILawBox", 1);
			Game.Click("UILaw", "Confirm");
			Assert.True(Lib.UI.Game.Calendar.SelectedRequirements());
			Game.Click("Game", "Turn");
			var referendum = Assert.IsType<_Referendum>(Week(25).Element);
			// The plan becomes a change to law 1 toward amendment 2, proposed by the party leader.
			Assert.Equal((_Law._Mode.Change, 1, 2), (referendum.Mode, referendum.Law.ID, referendum.Law.Amendments.Single().ID));
			Assert.Same(Instance.Party.Leader, referendum.Lawmaker);
			PlayTo(25);
			Assert.True(referendum.Checked);
			// Every citizen in the turnout votes Yes, which gives the 100 to 0 split.
			Assert.Equal(Instance.Country.TurnoutElectionCitizens.Count, referendum.Yes);
			Assert.Equal((100f, 0f), (referendum.YesPercentage, referendum.NoPercentage));
			Assert.Equal(referendum.Turnout.ToString(), ((UICalendarReferendum)Page()).TurnoutValue.text);
			// Approval sets the seat amendment to 2 and rebuilds the plenary with 35 seats, up
			// from 28 at the start. Each seat is still linked back from its chair.
			Assert.Equal(2, Instance.Country.AmendmentSeats.ID);
			Assert.Equal(35, Instance.Country.Parliament.Plenary.Seats.Count);
			Assert.Equal(1, Statistics.Data.LawsApproved);
			Assert.All(Instance.Country.Parliament.Plenary.Seats, x => Assert.Same(x, x.Chair.Seat));
		}

		[Fact]
		public void WrittenTaxLawCostsVotersAndWithdrawCostsMoney()
		{
			Game.Start();
			Game.NewGame();
			// Element 4 with law box 0 costs 20 money at once and between 0.5 and 1.2 voters, and
			// places law 6 on week 5.
			Game.Box("UICalendarElement", 4);
			Game.Click("UICalendarReferendum", "OpenLaws");
			Game.Box("UILawBox", 0);
			Game.Click("UILaw", "Confirm");
			float voters = Instance.Party.Voters;
			int money = Instance.Party.Money;
			Game.Click("Game", "Turn");
			Assert.Equal(money - 20, Instance.Party.Money);
			var referendum = Assert.IsType<_Referendum>(Week(5).Element);
			Assert.Equal(6, referendum.Law.ID);
			Assert.InRange(voters - Instance.Party.Voters, 0.5f, 1.2f);
			Game.Box("UICalendarElement", 4);
			Assert.Equal(3, Page().ID);
			// Withdrawing costs another 70, so the balance ends 90 below the start, and week 5 is
			// emptied.
			Lib.UI.Game.Calendar.currentWindow.Withdraw();
			Assert.Equal(money - 90, Instance.Party.Money);
			Assert.StartsWith(money - 90 + " (", Lib.UI.Game.MoneyValue.text);
			Assert.Null(Week(5).Element);
		}

		[Fact]
		public void ResearchVoteIsWonByTheMostVotes()
		{
			Game.Start();
			Game.NewGame();
			// Research IDs 1 to 3 are already present before week 8, and the vote then offers only
			// 4 and 5.
			Instance.Country.Researches.AddRange(new[] { 1, 2, 3 }.Select(x => new _Research(x)));
			PlayTo(8);
			var vote = Assert.IsType<_VoteResearch>(Week(8).Element);
			Assert.Equal(new[] { 4, 5 }, vote.Researches.Select(x => x.ID).OrderBy(x => x));
			Assert.Equal(2, Page().ID);
			Game.Click("UICalendarResearch", "Vote", "1");
			// After the two Vote clicks, the displayed counts add up to the number of seated
			// persons, and all of the player's seated lawmakers sit in Data[1].
			Game.Click("UICalendarResearch", "Vote", "0");
			Assert.True(vote.Checked);
			var seated = Instance.Country.Parliament.Plenary.Seats.Where(x => x.Person != null).Select(x => x.Person).ToList();
			Assert.Equal(seated.Count, vote.displayValues.Sum());
			Assert.All(seated.Where(x => x.Party == Instance.Party), x => Assert.Contains(x, vote.Data[1].Lawmakers));
			// IndexOf after Max takes the first highest count; that research must be appended as
			// the fourth entry, after the three added above.
			int winner = vote.displayValues.IndexOf(vote.displayValues.Max());
			Assert.Equal(vote.Researches[winner].ID, Instance.Country.Researches[3].ID);
			Game.Click("Game", "Turn");
			Assert.Equal(9, Instance.Turn);
		}

		[Fact]
		public void ElectionMakesThePresident()
		{
			Game.Start();
			Game.NewGame();
			PlayTo(20);
			var election = Assert.IsType<_Election>(Week(20).Element);
			// There are three candidates, or the parliament's party count if that is smaller.
			Assert.Equal(System.Math.Min(3, Instance.Country.Parliament.Parties.Count), election.Candidates.Count);
			// This count is taken before voting so it can be matched against the Data[2] group
			// chosen by the Vote "2" click.
			int seated = Instance.Country.Parliament.Plenary.Seats.Count(x => x.Person != null && x.Person.Party == Instance.Party);
			Game.Click("UICalendarPerson", "Vote", "2");
			Assert.True(election.Checked);
			int winner = election.displayValues.IndexOf(election.displayValues.Max());
			// The top count wins and becomes President in the government, in Degree and in the
			// president's seat.
			Assert.Same(election.Candidates[winner], Instance.Country.Parliament.Government.President);
			Assert.Equal(_Person._Degree.President, election.Candidates[winner].Degree);
			Assert.Same(election.Candidates[winner], Instance.Country.Parliament.Government.SeatPresident.Person);
			Assert.Equal(seated, election.Data[2].Lawmakers.Count(x => x.Party == Instance.Party));
		}

		static System.Collections.Generic.IEnumerable<T> Shown<T>() where T : UnityEngine.Component
		{
			// Only components whose object is active in the hierarchy count, so inactive law boxes
			// are left out.
			return UnityEngine.Player.FindObjects<T>().Where(x => x.gameObject.activeInHierarchy);
		}
	}
}
