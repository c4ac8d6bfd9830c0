/*
 * Checks the state right after a standard new game and the Standard screen's inputs. The world
 * copies every country from Lib, and the calendar holds two years of 52 weeks. The plenary has 28
 * seats filled with lawmakers sitting in party blocs. Typed years are clamped, and country, party
 * and difficulty picks carry into the started game.
 */
using System.Linq;
using Xunit;

namespace Politics.Tests
{
	public class NewGameTests
	{
		[Fact]
		public void StartBuildsTheWorldAndFillsTheChamber()
		{
			Game.Start();
			Game.NewGame();
			Assert.Equal(Lib.Countries.Select(x => x.ID), Instance.World.Countries.Select(x => x.ID));
			Assert.Equal(1, Instance.Country.ID);
			Assert.Equal(Settings.Data.Standard.PartyID, Instance.Party.ID);
			Assert.Equal((1, 1, 1), (Instance.Turn, Instance.Week, Instance.Year));
			Assert.Null(Settings.Data.Standard.World);
			Assert.Equal(new[] { 1, 2 }, Instance.Country.Calendar.Years.Select(x => x.Number));
			Assert.All(Instance.Country.Calendar.Years, x => Assert.Equal(Enumerable.Range(1, 52), x.Weeks.Select(y => y.ID)));
			_Country country = Instance.Country;
			Assert.Equal(country.Persons.Count, country.Persons.Select(x => x.ID).Distinct().Count());
			_Plenary plenary = country.Parliament.Plenary;
			Assert.Equal(28, plenary.Seats.Count);
			var lawmakers = country.Parties.SelectMany(x => x.Lawmakers).ToList();
			// The number of filled seats equals the lawmaker count, capped at 28.
			Assert.Equal(System.Math.Min(28, lawmakers.Count), plenary.Seats.Count(x => x.Person != null));
			Assert.All(plenary.Seats.Where(x => x.Person != null), x => Assert.Equal(_Person._Degree.Lawmaker, x.Person.Degree));
			// Party blocs sit together: each party's seats form one run.
			var order = plenary.Seats.Where(x => x.Person != null).Select(x => x.Person.Party.ID).ToList();
			// Counts the positions where the party changes from the previous seat. This equals the
			// distinct party count only if no party appears twice: order 1,1,2,2,1 gives 3 runs
			// but only 2 parties, so it fails.
			Assert.Equal(order.Distinct().Count(), order.Where((x, i) => i == 0 || order[i - 1] != x).Count());
			_Person president = country.Parliament.Government.President;
			Assert.Same(president, country.Parliament.Government.SeatPresident.Person);
			// 28 distinct chairs means no two seats share a chair.
			Assert.Equal(28, plenary.Seats.Select(x => x.Chair).Distinct().Count());
			Assert.Same(country.Data.Parliament.Parliament, Instance.Game.Background.sprite);
			Assert.All(country.Parties, x => Assert.NotNull(x.Leader));
			Assert.Equal(3, Instance.World.Countries[1].AI.Parameters.Count);
			Assert.Equal(Instance.Year, Instance.World.Yearbooks.Single().Year);
		}

		[Fact]
		public void TypedYearIsClampedToTheAllowedRange()
		{
			Game.Start();
			Game.Click("Main", "ButtonNewgame");
			Game.Click("Newgame", "ButtonStandard");
			// OnEditEnd takes "field=value". 1850 is raised to 1900, and 2500 is lowered to
			// Instance.maxYear.
			Game.Click("Standard", "OnEditEnd", "TimeInput=1850");
			Assert.Equal("1900", Lib.UI.Standard.TimeInput.text);
			Assert.Equal(1900, Settings.Data.Standard.startYear);
			Game.Click("Standard", "OnEditEnd", "TimeInput=2500");
			Assert.Equal(Instance.maxYear, Settings.Data.Standard.startYear);
			// The slider sets the year to 1950, and the week reads 1.
			Game.Click("Standard", "RefreshSlider", "TimeSlider=1950");
			Assert.Equal(1950, Settings.Data.Standard.startYear);
			Assert.Equal(1, Settings.Data.Standard.startWeek);
			// An empty entry keeps the last year, 1950, and writes it back into the field.
			Game.Click("Standard", "OnEditEnd", "TimeInput=");
			Assert.Equal(("1950", 1950), (Lib.UI.Standard.TimeInput.text, Settings.Data.Standard.startYear));
		}

		[Fact]
		public void PickedCountryAndPartyStartTheGame()
		{
			Game.Start();
			Game.Click("Main", "ButtonNewgame");
			Game.Click("Newgame", "ButtonStandard");
			Game.Click("Standard", "ButtonCountries");
			Assert.Same(Lib.UI.Countries, UI.Navigation.Current);
			// Picks are list positions: country 2 ends as ID 3, party 3 as ID 4, and difficulty 0
			// as value 1. That country's plenary has 24 seats.
			Game.Click("Countries", "Pick", "2");
			Game.Click("Standard", "ButtonParties");
			Game.Click("Parties", "Pick", "3");
			Game.Click("Standard", "SetDifficulty", "0");
			Assert.Same(Lib.UI.Standard, UI.Navigation.Current);
			Assert.Equal("Costel", Lib.UI.Standard.NationName.text);
			Assert.Equal("Conservative Party", Lib.UI.Standard.PartyName.text);
			Game.Click("Standard", "ButtonStart");
			Assert.Equal(3, Instance.Country.ID);
			Assert.Equal(4, Instance.Party.ID);
			Assert.Equal(1, Instance.Data.Difficulty.Value);
			Assert.Equal(24, Instance.Country.Parliament.Plenary.Seats.Count);
		}
	}
}
