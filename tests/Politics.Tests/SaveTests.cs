/*
 * Checks saving and loading through the load menu. A manual save lands under the Saves folder and
 * reappears after a restart in the load list. Loading it restores turn, money and seats, and play
 * continues. Unreadable files and saves from an older version are left out of the list.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Politics.Tests
{
	public class SaveTests
	{
		[Fact]
		public void SavedGameLoadsFromTheListAndPlaysOn()
		{
			Game.Start();
			Game.NewGame();
			Game.Click("Game", "Turn");
			Instance.Party.Money = 77;
			Instance.Save(Instance._Type.Manual);
			var seats = Instance.Country.Parliament.Seats.Select(x => x.Person?.ID).ToList();
			string file = Instance.Data.Directory;
			Assert.StartsWith(Path.Combine(Game.Saves, "Saves"), file);
			// Restart reuses the same folders, so the load list reads the save just written.
			Game.Restart();
			Game.Click("Main", "ButtonLoadgame");
			Assert.Equal(file, Assert.Single(Instance.Saves).Directory);
			// A list entry joins country name, turn and population with " | ".
			Assert.Equal("Aldoria | 2 | " + Instance.Saves[0].World.Countries[0].Population, Lib.UI.Loadgame.Directory.GetChild(0).GetComponent<UIModel1>().Text.text);
			Game.Click("Loadgame", "Pick", "0");
			Assert.Same(Lib.UI.Game, UI.Navigation.Current);
			Assert.Equal((2, 1, 77), (Instance.Turn, Instance.Country.ID, Instance.Party.Money));
			Assert.Equal(seats, Instance.Country.Parliament.Seats.Select(x => x.Person?.ID));
			Assert.All(Instance.Country.Parliament.Plenary.Seats, x => Assert.Same(x, x.Chair.Seat));
			Assert.Equal(Main.Build, Instance.Data.LastBuild);
			Assert.NotNull(Instance.World.Trends.List);
			Game.Click("Game", "Turn");
			Assert.Equal(3, Instance.Turn);
			Assert.Equal(3, Lib.UI.Game.Calendar.Simple.Elements[0].Week.ID);
			int money = Instance.Party.Money;
			// A poll is planned with money set to 5, then the game is left through the pause menu
			// and reloaded. The reload restores the money and turn from before the change, closes
			// the calendar window and resets the button to TURN.
			Instance.Party.Money = 5;
			Lib.UI.Game.Calendar.Open(Instance.Country.Calendar.Year.Weeks[15]);
			Game.Click("UICalendarPoll", "OpenPolls");
			Game.Box("UIPollBox", 0);
			Game.Click("Game", "ButtonPause");
			Game.Click("Pause", "ButtonMenu");
			Game.Click("Main", "ButtonLoadgame");
			Game.Click("Loadgame", "Pick", "0");
			Assert.Equal((3, money), (Instance.Turn, Instance.Party.Money));
			Assert.Null(Lib.UI.Game.Calendar.currentWindow);
			Assert.Equal("TURN", Lib.UI.Game.TurnName.text);
			// The 4 children match the 4 rows of the 28-seat plenary.
			Assert.Equal(4, Instance.Game.PlenaryDirectory.childCount);
		}

		[Fact]
		public void UnreadableOrOldSavesAreLeftOut()
		{
			Game.Start();
			Game.NewGame();
			Instance.Save(Instance._Type.Manual);
			Instance.Data.Directory = null;
			Instance.Data.Version = 0;
			// After Directory is cleared, the second save gets a new path, which is read below.
			Instance.Save(Instance._Type.Manual);
			Directory.CreateDirectory(Path.Combine(Game.Saves, "Saves"));
			File.WriteAllText(Path.Combine(Game.Saves, "Saves", "broken" + Main.gameExtension), "not a game");
			string old = Instance.Data.Directory;
			// That second save is overwritten with data one version below savegameVersion.
			using (var stream = File.Create(old))
			{
				Instance.Data.Version = Main.savegameVersion - 1;
#pragma warning disable SYSLIB0011
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, Instance.Data);
#pragma warning restore SYSLIB0011
			}
			Game.Restart();
			// Of the current save, the older one and the broken file, only one is listed.
			Assert.Single(Instance.Saves);
			Assert.Same(Lib.UI.Main, UI.Navigation.Current);
			Settings.Data.AutoSave = false;
			// With AutoSave off, an automatic save writes nothing, so the folder keeps its 3 files
			// until Wipe removes it.
			Instance.Save(Instance._Type.Auto);
			Assert.Equal(3, Directory.GetFiles(Path.Combine(Game.Saves, "Saves")).Length);
			Version.Wipe();
			Assert.False(Directory.Exists(Path.Combine(Game.Saves, "Saves")));
		}
	}
}
