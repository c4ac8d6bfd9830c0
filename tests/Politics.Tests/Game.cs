using System;
using System.IO;
using Politics.Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Politics.Tests
{
	/// <summary>
	/// Starts the game as the host does, with its own folders for saves and screenshots.
	/// </summary>
	public static class Game
	{
		public static string Saves;

		public static string Assets;

		public static void Start(Action beforeStart = null)
		{
			Saves = Folder();
			Assets = Folder();
			Directory.CreateDirectory(Path.Combine(Assets, "Images", "Screenshot"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Saves);
			Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Assets);
			Environment.SetEnvironmentVariable("UNITY_WWW_HOST", "127.0.0.1:1");
			beforeStart?.Invoke();
			Restart();
		}

		/// <summary>
		/// Starts again on the same folders, as a new run of the host would.
		/// </summary>
		public static void Restart()
		{
			Player.Quiet = true;
			Scenes.Start();
			Program.Settle();
		}

		static string Folder()
		{
			string path = Path.Combine(Path.GetTempPath(), "politics-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		public static void Click(string window, string method, string arg = null)
		{
			Program.Click(arg == null ? new[] { window, method } : new[] { window, method, arg });
			Program.Settle();
		}

		public static void Box(string type, int n = 0)
		{
			Program.Box(new[] { type, n.ToString() });
			Program.Settle();
		}

		/// <summary>
		/// Waits for the background writes of settings, statistics and saves.
		/// </summary>
		public static void Flush()
		{
			var done = new System.Threading.ManualResetEventSlim();
			_Thread.Run(() => done.Set());
			done.Wait(5000);
		}

		/// <summary>
		/// From the main menu through Newgame and Standard to a new game on the Game screen.
		/// </summary>
		public static void NewGame()
		{
			Click("Main", "ButtonNewgame");
			Click("Newgame", "ButtonStandard");
			Click("Standard", "ButtonStart");
			Assert.Same(Lib.UI.Game, UI.Navigation.Current);
		}
	}
}
