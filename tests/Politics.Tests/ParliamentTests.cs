/*
 * Checks the plenary's seat grid and the government's president. Seat count, rows and columns
 * follow the seat amendment on law 1, and each seat links to its grid neighbours. Empty removes
 * every lawmaker. AddPresident either rewards the sitting president or swaps in a newcomer, who
 * then leaves the plenary.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Politics.Tests
{
	public class ParliamentTests
	{
		[Fact]
		public void SeatsFollowTheSeatAmendment()
		{
			Game.Start();
			Game.NewGame();
			_Plenary plenary = Instance.Country.Parliament.Plenary;
			Assert.Equal((28, 4, 7), (plenary.Seats.Count, plenary.Rows.Count, plenary.Columns));
			Assert.Equal(3f, plenary.Threshold);
			// Seats fill column by column from the bottom. With 4 rows, seat 0 has up 1 and right
			// 4. Seat 3 tops its column, with down 2 and right 7. Seat 27 is last, with left 23.
			_Seat first = plenary.Seats[0], top = plenary.Seats[3], last = plenary.Seats[27];
			Assert.Equal((null, null, 1, 4), (first.downSeat?.ID, first.leftSeat?.ID, first.upSeat?.ID, first.rightSeat?.ID));
			Assert.Equal((null, 2, 7), (top.upSeat?.ID, top.downSeat?.ID, top.rightSeat?.ID));
			Assert.Equal((null, null, 23), (last.upSeat?.ID, last.rightSeat?.ID, last.leftSeat?.ID));
			// Adding amendment 3 and recreating gives 40 seats in 5 rows of 8 columns. Seat 39 has
			// left 34, and seat 35 starts the last column, so it has no down neighbour.
			Instance.Country.Laws.Find(x => x.ID == 1).Amendments.Add(new _Amendment(3));
			plenary.Recreate();
			plenary.Refresh();
			Assert.Equal((40, 5, 8), (plenary.Seats.Count, plenary.Rows.Count, plenary.Columns));
			Assert.Equal((null, null, 34), (plenary.Seats[39].upSeat?.ID, plenary.Seats[39].rightSeat?.ID, plenary.Seats[39].leftSeat?.ID));
			Assert.Null(plenary.Seats[35].downSeat);
			Player.Frame();
			// After one frame the plenary directory holds 5 children, one per row.
			Assert.Equal(5, Instance.Game.PlenaryDirectory.childCount);
			_Seat seat = plenary.Seats.First(x => x.Person != null);
			// A busy person with a pending vote for another party shows both the Busy and the Buy
			// markers. The chair sprite follows the person's sex and party colours.
			seat.Person.Busy = 2;
			seat.Person.nextVotePartyID = 3;
			seat.Refresh();
			Assert.True(seat.Panel.Busy.gameObject.activeSelf);
			Assert.True(seat.Panel.Buy.activeSelf);
			Assert.Same(seat.Person.Sex == _Person._Sex.Man ? seat.Person.Party.ColorData.Man : seat.Person.Party.ColorData.Woman, seat.Chair.GetComponent<UnityEngine.UI.Image>().sprite);
			plenary.Empty();
			Assert.All(plenary.Seats, x => Assert.Null(x.Person));
			Assert.Empty(Instance.Country.Parties.SelectMany(x => x.Lawmakers));
		}

		[Fact]
		public void PresidentIsReElectedOrReplaced()
		{
			Game.Start();
			Game.NewGame();
			_Government government = Instance.Country.Parliament.Government;
			_Person president = government.President;
			int loyalty = president.Loyalty.Points;
			// Re-adding the sitting president keeps them in office and adds 7 loyalty.
			government.AddPresident(president);
			Assert.Same(president, government.President);
			Assert.Equal(loyalty + 7, president.Loyalty.Points);
			_Party party = Instance.Country.Parties.First(x => x != president.Party && x.Lawmakers.Count > 0);
			_Person newcomer = party.Lawmakers[0];
			int lawmakers = party.Lawmakers.Count, oldLawmakers = president.Party.Lawmakers.Count;
			// A newcomer takes the president seat, leaves the plenary and gains history entry 3.
			// The former president returns to a plenary seat as a lawmaker, and both parties keep
			// their Lawmakers counts.
			government.AddPresident(newcomer);
			Assert.Same(newcomer, government.President);
			Assert.Same(newcomer, government.SeatPresident.Person);
			Assert.Equal(new[] { 3 }, newcomer.History);
			Assert.Equal(_Person._Degree.Lawmaker, president.Degree);
			Assert.Equal(oldLawmakers, president.Party.Lawmakers.Count);
			Assert.Equal(lawmakers, party.Lawmakers.Count);
			Assert.DoesNotContain(Instance.Country.Parliament.Plenary.Seats, x => x.Person == newcomer);
			Assert.Contains(Instance.Country.Parliament.Plenary.Seats, x => x.Person == president);
		}
	}
}
