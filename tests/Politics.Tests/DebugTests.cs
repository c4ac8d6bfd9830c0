/*
 * Covers the debug tools reached through typed input. Typing "benchmark" plays frames until the
 * benchmark result screen appears. Typing "xdebug" opens the overlay, whose screenshot command
 * writes the next numbered image. Log joins its parts with " | ".
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Politics.Tests
{
	public class DebugTests
	{
		[Fact]
		public void BenchmarkRunsToTurn52AndShowsItsScore()
		{
			Game.Start();
			Game.NewGame();
			Player.InputString = "benchmark";
			// The loop is capped at 20000 frames so a benchmark that never finishes fails the test
			// instead of hanging.
			for (int i = 0; i < 20000 && UI.Navigation.Current != Lib.UI.Benchmark; i++)
			{
				Player.Frame();
			}
			Host.Program.Settle();
			Assert.Same(Lib.UI.Benchmark, UI.Navigation.Current);
			Assert.Equal(52, Instance.Turn);
			Assert.False(Lib.UI.Benchmarking.gameObject.activeSelf);
			Assert.False(UI.Navigation.Locked);
			Assert.Equal(Engine.BenchmarkScore.ToString(), Lib.UI.Benchmark.Score.text);
			Assert.True(Engine.BenchmarkScore > 0);
			Assert.Empty(Player.Errors);
		}

		[Fact]
		public void OverlayShowsTheGameAndRunsTypedKeys()
		{
			Game.Start();
			Game.NewGame();
			string folder = Path.Combine(Game.Assets, "Images", "Screenshot");
			// Empty files 3 and 12 are seeded, so the new screenshot must be numbered one past the
			// highest, 13, not one past the file count.
			File.WriteAllText(Path.Combine(folder, "3.jpg"), "");
			File.WriteAllText(Path.Combine(folder, "12.jpg"), "");
			Player.InputString = "xdebug";
			Player.Frames(2);
			Assert.True(Lib.UI.Debug.enabled);
			Assert.Contains("Turns: 1 | Year: 1 Week: 1", Player.GuiLabels);
			Assert.Contains(Player.GuiLabels, x => x.StartsWith(Instance.Party.Name + ": "));
			Player.TypedText = "screenshot";
			Player.Frame();
			Player.ClickedButton = "OK";
			Player.Frame();
			Assert.True(File.Exists(Path.Combine(folder, "13.jpg")));
		}

		[Fact]
		public void LogJoinsEntriesAndNamesNulls()
		{
			var output = new StringWriter();
			TextWriter console = System.Console.Out;
			// Console output is redirected and Quiet is cleared only for this call. The finally
			// block restores both so later tests stay quiet even if Log throws.
			System.Console.SetOut(output);
			Player.Quiet = false;
			try
			{
				Log.ENGINE(null, "x");
			}
			finally
			{
				System.Console.SetOut(console);
				Player.Quiet = true;
			}
			// A null argument is written as "Null" between the other parts.
			Assert.Equal("ENGINE | Null | x", output.ToString().Trim());
		}
	}
}
