/*
 * On every refresh, shows the benchmark score and the minimum, median, average and maximum turn
 * times in milliseconds, each to one decimal; Back returns to the main window.
 */
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// The benchmark's result from the recorded turn times.
	/// </summary>
	public class UIBenchmark : UIWindow
	{
		public Text Score, Times;

		internal override void RefreshAlways()
		{
			Score.text = Engine.BenchmarkScore.ToString();
			Times.text = Engine.BenchmarkMin.ToString("F1") + " | " + Engine.BenchmarkMedian.ToString("F1") + " | " + Engine.BenchmarkAverage.ToString("F1") + " | " + Engine.BenchmarkMax.ToString("F1") + " ms";
		}

		public void Back() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Main); }
	}
}
