/*
 * Checks the menu screens through the player's window and method clicks. Settings toggles change
 * quality, frame rate and screen size and survive a restart. The language list reloads text, and
 * statistics format saved numbers. The unlock store opens a link and counts an analytics event.
 * UIFormat lays out words and icons, and navigation drops a second move made while a slide is
 * running.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Politics.Tests
{
	public class MenuTests
	{
		[Fact]
		public void SettingsTogglesAreSavedAndApplied()
		{
			Game.Start();
			Game.Click("Main", "ButtonSettings");
			Assert.Same(Lib.UI.Settings, UI.Navigation.Current);
			Assert.True(Lib.UI.Settings.VibrationToggle.gameObject.activeSelf);
			Assert.False(Lib.UI.Settings.FullscreenToggle.gameObject.activeSelf);
			// Each toggle is clicked once: with quality off, anti-aliasing and anisotropic
			// filtering are disabled, and battery mode caps the frame rate at 60.
			Game.Click("Settings", "HighQuality", "QualityToggle");
			Game.Click("Settings", "Battery", "BatteryToggle");
			Game.Click("Settings", "Sound", "SoundToggle");
			Assert.Equal(0, QualitySettings.antiAliasing);
			Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
			Assert.Equal(60, Application.targetFrameRate);
			// Flush waits for the background settings write before Restart reloads the file;
			// otherwise the reload could read old values.
			Game.Flush();
			Game.Restart();
			Assert.False(Settings.Data.Quality);
			Assert.True(Settings.Data.Battery);
			Assert.False(Settings.Data.Sound);
		}

		[Fact]
		public void FullscreenShowsInDesktopModeAndResizes()
		{
			Game.Start();
			// Desktop mode hides the vibration toggle. Toggling fullscreen twice first sets the
			// width to the screen resolution, then returns it to 600 and stores false.
			UI.SetMode(_Mode.Desktop);
			Game.Click("Main", "ButtonSettings");
			Assert.False(Lib.UI.Settings.VibrationToggle.gameObject.activeSelf);
			Game.Click("Settings", "Fullscreen", "FullscreenToggle");
			Assert.Equal(Screen.currentResolution.width, Screen.width);
			Game.Click("Settings", "Fullscreen", "FullscreenToggle");
			Assert.Equal(600, Screen.width);
			Assert.False(Settings.Data.Fullscreen);
		}

		[Fact]
		public void PickingALanguageReloadsTheText()
		{
			Game.Start();
			Game.Click("Main", "ButtonSettings");
			Assert.Same(Language.Bold, Lib.UI.Settings.BatteryName.font);
			Assert.Same(Language.Bold, Lib.UI.Settings.FullscreenName.font);
			Game.Click("Settings", "ButtonLanguage");
			Assert.Equal(new[] { "English", "Italiano" }, Lib.UI.Languages.Directory.GetComponentsInChildren<Text>().Select(x => x.text));
			// Languages are picked by list position, so 1 is Italiano. The pick returns to
			// Settings with the text already reloaded.
			Game.Click("Languages", "Pick", "1");
			Assert.Same(Lib.UI.Settings, UI.Navigation.Current);
			Assert.Equal(1, Settings.Data.Language);
			Assert.Equal("Suono", Lib.UI.Settings.SoundName.text);
			Game.Click("Settings", "Back");
			Assert.Equal("NUOVA PARTITA", Lib.UI.Main.NewgameName.text);
		}

		[Fact]
		public void StatisticsShowTheSavedValues()
		{
			// The delegate runs after the folders exist but before startup, so these saved
			// statistics are what the game loads.
			Game.Start(delegate
			{
				Statistics.Data = new Statistics._Data { Turns = 1234567, MaxBudget = -2500, Difficulties = { 1, 2, 2 } };
				Statistics.Data.FavouriteCountry.Add(2, 1);
				Statistics.Save();
				Game.Flush();
			});
			Game.Click("Main", "ButtonStatistics");
			UIStatistics window = Lib.UI.Statistics;
			Assert.Equal("1 234 567", window.TotalTurnsNumber.text);
			Assert.Equal("-2 500", window.HighestBudgetValue.text);
			// The average of 1, 2 and 2 is 5/3, shown with one decimal as 1.7. Thousands are
			// grouped with spaces, as in "1 234 567".
			Assert.Equal("1.7", window.AverageDifficultyValue.text);
			Assert.Equal("Brevania", window.FavouriteCountryValue.text);
			// Favourite country key 2 shows the flag of Lib.Countries[1].
			Assert.Same(Lib.Countries[1].Flag, window.FavouriteCountryImage.sprite);
			Statistics.Data.Difficulties.Clear();
			Game.Click("Statistics", "Back");
			Game.Click("Main", "ButtonStatistics");
			// With no difficulties recorded, the average shows as an empty string once the window
			// is reopened.
			Assert.Equal("", window.AverageDifficultyValue.text);
		}

		[Fact]
		public void UnlockOpensTheStoreAndUnlocksNothing()
		{
			Game.Start();
			// Events are cleared so the OpenURL check sees only this click.
			Player.Events.Clear();
			Game.Click("Main", "ButtonUnlock");
			Assert.True(Lib.UI.Unlock.Back.activeSelf);
			Assert.False(Lib.UI.Unlock.Resume.activeSelf);
			Assert.Equal("★ Custom parties", Lib.UI.Unlock.Features[1].text);
			Game.Click("Unlock", "ButtonUnlock");
			Assert.Contains("OpenURL " + Main.fullUrlAndroid, Player.Events);
			Assert.Equal(1, _Analytics.Events["url_playstore"]);
			Game.Click("Unlock", "ButtonBack");
			Game.NewGame();
			Game.Click("Game", "ButtonUnlock");
			// Opened from the main menu the store shows Back; opened from a running game it shows
			// Resume.
			Assert.True(Lib.UI.Unlock.Resume.activeSelf);
		}

		[Fact]
		public void FormatWrapsWordsAndPlacesIcons()
		{
			Game.Start();
			UIFormat format = Lib.UI.Unlock.Format;
			format.Vertical.sizeDelta = new Vector2(100, 0);
			// A 100-wide box forces wrapping into lines of 4, 2 and 1 children. $i1.2 becomes icon
			// 1 sprite 2, $x places the passed value, and $q places sprite 0 of icon 0.
			format.Set("one $i1.2, two $x three $q", "value");
			var lines = format.Vertical.Cast<Transform>().ToList();
			Assert.Equal(new[] { 4, 2, 1 }, lines.Select(x => x.childCount));
			Assert.Same(Lib.Icons[1].Sprites[2], lines[0].GetChild(1).GetComponent<Image>().sprite);
			Assert.Equal(", ", lines[0].GetChild(2).GetComponent<Text>().text);
			Assert.Equal("value", lines[1].GetChild(0).GetComponent<Text>().text);
			Assert.Same(Lib.Icons[0].Sprites[0], lines[2].GetChild(0).GetComponent<Image>().sprite);
			Assert.Equal("one two ", UIFormat.Remove("one $c two"));
			// Remove drops a $ token. Split collapses the double space and keeps $p1 as its own
			// piece.
			Assert.Equal(new[] { "one two ", "$p1", "three " }, UIFormat.Split("one  two $p1 three"));
			Text text = Lib.UI.Main.NewgameName;
			// A $b prefix makes Format set italic and strip the token.
			text.Format("$bslanted");
			Assert.Equal(FontStyle.Italic, text.fontStyle);
			Assert.Equal("slanted", text.text);
		}

		[Fact]
		public void NavigationSettlesAndDropsAMoveDuringASlide()
		{
			Game.Start();
			UI.Navigation.Move(Lib.UI.Main, UI.Direction.FORWARD, Lib.UI.Settings);
			UI.Navigation.Move(Lib.UI.Main, UI.Direction.FORWARD, Lib.UI.Statistics);
			// The second Move, made while the first slide is running, is dropped. After settling,
			// Settings is current, Statistics never opened, and Settings sits at x 0.
			Host.Program.Settle();
			Assert.Same(Lib.UI.Settings, UI.Navigation.Current);
			Assert.False(Lib.UI.Main.isOpen);
			Assert.False(Lib.UI.Statistics.isOpen);
			Assert.Equal(0f, Lib.UI.Settings.Transform.localPosition.x);
		}
	}
}
