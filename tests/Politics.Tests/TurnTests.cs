/*
 * Checks what ending a turn does. Week and year advance, population clamps instead of overflowing,
 * balances apply, and the rate prompt appears. Statistics and a save are written. A new year
 * releases the yearbook and adds a calendar year. Running out of money ends the game. Hints raise
 * alerts only outside the benchmark and while help is on.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Politics.Tests
{
	public class TurnTests
	{
		[Fact]
		public void TurnEndsTheWeek()
		{
			Game.Start();
			Game.NewGame();
			_Country country = Instance.Country;
			// A population close to int.MaxValue must clamp at int.MaxValue after growth rather
			// than overflow.
			country.Population = 2140000000;
			Instance.World.Countries[1].AI.Population = 43000000;
			country.Happiness = Instance.World.Countries[1].AI.Happiness = 100;
			int population = country.Population, budget = country.Budget + country.BudgetBalance;
			int money = Instance.Party.Money + Instance.Party.MoneyBalance;
			int competitor = Instance.World.Countries[1].AI.Population;
			// With Rate 1, the Rate screen opens after this turn.
			Settings.Data.Rate = 1;
			Player.Events.Clear();
			Game.Click("Game", "Turn");
			Assert.Same(Lib.UI.Rate, UI.Navigation.Current);
			Assert.Contains("PlayOneShot Turn", Player.Events);
			Game.Click("Rate", "Back");
			Assert.Equal((2, 2, 1), (Instance.Turn, Instance.Week, Instance.Year));
			Assert.Equal(int.MaxValue, country.Population);
			Assert.Equal(budget, country.Budget);
			Assert.Equal(money, Instance.Party.Money);
			// The AI country grows by 1%: 43,000,000 becomes 43,430,000.
			Assert.Equal(43430000, Instance.World.Countries[1].AI.Population);
			Assert.Equal(2, Lib.UI.Game.Calendar.Simple.Elements[0].Week.ID);
			Assert.Null(Instance.RTurn);
			Game.Flush();
			Statistics.Load();
			Assert.Equal(1, Statistics.Data.Turns);
			// Exactly one save file after the turn shows that ending a turn writes a save.
			Assert.Single(Directory.GetFiles(Path.Combine(Game.Saves, "Saves"), "*.locgame"));
		}

		[Fact]
		public void NewYearClosesTheOldOne()
		{
			Game.Start();
			Game.NewGame();
			// Turn 52 is the last week of year 1, so one press gives turn 53, week 1 of year 2.
			Instance.Data.Turn = 52;
			int points = Instance.World.Countries.Sum(x => x.Points);
			Game.Click("Game", "Turn");
			Assert.Equal((53, 1, 2), (Instance.Turn, Instance.Week, Instance.Year));
			Assert.True(Instance.World.Yearbooks[0].Released);
			Assert.Equal(2, Instance.World.Yearbooks.Count);
			Assert.Equal(3, Instance.World.Yearbooks[0].Populations.Count);
			Assert.True(Instance.World.Countries.Sum(x => x.Points) >= points + 2);
			Assert.All(Instance.World.Countries, x => Assert.Equal(2, x.YearbookPopulation.Count));
			Assert.Equal(3, Instance.Country.Calendar.Years.Count);
			// A third calendar year is added, and its fifth week already holds an element.
			Assert.NotNull(Instance.Country.Calendar.Years[2].Weeks[4].Element);
			Assert.Equal(new[] { 2 }, Statistics.Data.Difficulties);
			Assert.Equal(2, Instance.World.MainIdeology.Count);
			Assert.Equal(1, Lib.UI.Game.Calendar.Simple.Elements[0].Week.ID);
		}

		[Fact]
		public void PartyOutOfMoneyEndsTheGame()
		{
			Game.Start();
			Game.NewGame();
			Instance.Party.Money = -100;
			// With negative money the game is marked complete but stays on the Game screen. The
			// next press shows the End screen, and continuing lets play reach turn 3.
			Game.Click("Game", "Turn");
			Assert.True(Instance.Data.complete);
			Assert.Same(Lib.UI.Game, UI.Navigation.Current);
			Game.Click("Game", "Turn");
			Assert.Same(Lib.UI.End, UI.Navigation.Current);
			Assert.Equal("Your party ran out of money.", Lib.UI.End.Reasons.text);
			Assert.Equal(1, Statistics.Data.GameFail);
			Game.Click("End", "ButtonContinue");
			Game.Click("Game", "Turn");
			Assert.Equal(3, Instance.Turn);
		}

		[Fact]
		public void HintsFireOutsideTheBenchmarkWithHelpOn()
		{
			Game.Start();
			Game.NewGame();
			_World._Trends trends = Instance.World.Trends;
			Instance.Data.Mode = Instance._Mode.Benchmark;
			// In Benchmark mode, 100 rounds with the cooldown reset raise no alert.
			for (int i = 0; i < 100; i++)
			{
				trends.Elements[1].Cooldown = 0;
				trends.EndWeek();
			}
			Assert.Empty(Instance.Party.Alerts);
			Instance.Data.Mode = Instance._Mode.Standard;
			// Set is repeated up to 300 times until an alert appears. Exactly one then exists, the
			// cooldown is at least 30, and its ID is stored in Hints.
			for (int i = 0; i < 300 && Instance.Party.Alerts.Count == 0; i++)
			{
				trends.Set(1);
			}
			_Alert alert = Assert.Single(Instance.Party.Alerts);
			Assert.True(trends.Elements[1].Cooldown >= 30);
			Assert.Equal(new[] { alert.ID }, Settings.Data.Hints);
			Host.Program.Settle();
			Assert.Null(alert.Routine);
			Assert.Same(alert, Assert.Single(Lib.UI.Game.Alerts.Elements).Alert);
			Assert.Contains("Vibrate", Player.Events);
			// Opening the alert shows the matching hint's text and removes the alert.
			Game.Box("UIAlertsElement");
			Assert.Equal(Lib.Hints.First(x => x.ID == alert.ID).Text, Player.FindObjects<UIHint>().Last().Text.text);
			Assert.Empty(Instance.Party.Alerts);
			// After adding missions 1 and 2, one alert element shows, and clearing leaves only the
			// alert with ID 1.
			_Mission.Add(1, false);
			_Mission.Add(2, true);
			Host.Program.Settle();
			Assert.Single(Lib.UI.Game.Alerts.Elements);
			Game.Click("Game", "ButtonClearAlerts");
			Assert.Equal(new[] { 1 }, Instance.Party.Alerts.Select(x => x.ID));
			Settings.Data.Help = false;
			// With Help off, adding hint 3 adds no alert.
			_Hint.Add(3);
			Assert.Single(Instance.Party.Alerts);
		}
	}
}
