/*
 * Checks startup against seeded save folders. A clean start reaches the main menu and writes the
 * version and settings files. A stale version file resets settings and removes saves. The device
 * list is merged with data fetched over HTTP, or left unchanged when the host cannot be reached.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Politics.Tests
{
	public class StartTests
	{
		static void Write(string path, object data)
		{
			using (FileStream file = File.Create(path))
			{
				// Each seed file holds one object written with BinaryFormatter.
				new BinaryFormatter().Serialize(file, data);
			}
		}

		[Fact]
		public void StartShowsTheMainMenuAndWritesVersionAndSettings()
		{
			Game.Start();
			Game.Flush();
			Assert.Same(Lib.UI.Main, UI.Navigation.Current);
			Assert.True(Lib.UI.Main.isOpen);
			Assert.Equal(1f, Player.FindObjects<Loading>().Single().Bar.fillAmount);
			Assert.Equal("Engine", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.True(Main.Engine.EventSystem.enabled);
			Assert.Equal("NEW GAME", Lib.UI.Main.NewgameName.text);
			Assert.Equal("Aldoria", Language.Countries[1]);
			Assert.True(File.Exists(Path.Combine(Game.Saves, "version.locv")));
			Assert.True(File.Exists(Path.Combine(Game.Saves, "settings.locsettings")));
			Assert.Empty(Player.Errors);
		}

		[Fact]
		public void StaleVersionWipesSettingsAndSaves()
		{
			Game.Start(delegate
			{
				// A version file with ID 19 leads to Rate 180 instead of the seeded 7, removes the
				// Saves folder, and ends with version ID 20.
				Write(Path.Combine(Game.Saves, "version.locv"), new Version._Data { ID = 19 });
				var settings = new Settings._Data { Version = Main.settingsVersion, Rate = 7 };
				Write(Path.Combine(Game.Saves, "settings.locsettings"), settings);
				Directory.CreateDirectory(Path.Combine(Game.Saves, "Saves"));
				File.WriteAllText(Path.Combine(Game.Saves, "Saves", "old.locgame"), "old");
			});
			Assert.Equal(180, Settings.Data.Rate);
			Assert.False(Directory.Exists(Path.Combine(Game.Saves, "Saves")));
			Assert.Equal(20, Version.Data.ID);
		}

		[Fact]
		public void BlacklistAddsAndRemovesDevicesFromTheSite()
		{
			var listener = new HttpListener();
			// Next(1000) picks a port from 18765 to 19764, which lowers the chance of clashing
			// with another listener.
			int port = 18765 + new Random().Next(1000);
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			var serve = new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						// Each request path maps onto a file beside the content folder. A missing
						// or empty file gets a 404 with no body.
						string file = Path.Combine(Host.Content.Folder, "..", "stubs", "www") + context.Request.Url.AbsolutePath;
						byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
						context.Response.StatusCode = body.Length > 0 ? 200 : 404;
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
				}
				catch (Exception) { }
			});
			serve.Start();
			try
			{
				Game.Start(delegate
				{
					Environment.SetEnvironmentVariable("UNITY_WWW_HOST", "127.0.0.1:" + port);
					Write(Path.Combine(Game.Saves, "settings.locsettings"), new Settings._Data { Version = Main.settingsVersion, Genuine = { "device-0999", "device-7" } });
				});
				// Frames run with short sleeps for up to 2000 rounds, until both the device list
				// and the changelog have arrived.
				for (int i = 0; i < 2000 && !(Settings.Data.Genuine.Contains("device-1001") && UINews.Changelog.StartsWith("Changes (")); i++)
				{
					Player.Frame();
					Thread.Sleep(5);
				}
				// device-0999 is dropped and devices 1001 and 1002 are added, while device-7 stays
				// first.
				Assert.Equal(new[] { "device-7", "device-1001", "device-1002" }, Settings.Data.Genuine);
				Game.Click("Main", "ButtonNews");
				Assert.StartsWith("Changes (stand-in", Lib.UI.News.Text.text);
				Game.Flush();
				// Flush and then Load confirm that the merged list was written to disk.
				Settings.Load();
				Assert.Contains("device-1002", Settings.Data.Genuine);
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public void BlacklistOfflineChangesNothing()
		{
			Game.Start(delegate
			{
				Write(Path.Combine(Game.Saves, "settings.locsettings"), new Settings._Data { Version = Main.settingsVersion, Genuine = { "device-7" } });
			});
			// With the unreachable host, 30 frames leave the list as seeded, and the news shows
			// the local changelog.
			Player.Frames(30);
			Assert.Equal(new[] { "device-7" }, Settings.Data.Genuine);
			Game.Click("Main", "ButtonNews");
			Assert.Equal(File.ReadAllText(Path.Combine(Host.Content.Folder, "Changelog.txt")), Lib.UI.News.Text.text);
			Assert.Empty(Player.Errors);
		}
	}
}
