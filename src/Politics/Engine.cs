using System;
using System.Linq;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Politics {
	public class Engine : MonoBehaviour {
		// EDITOR VARIABLES
		public GUISkin GameSkin;
		public TextAsset Changelog;
		public Transform CountryDirectory;
		public Lib Lib;
		public Canvas Canvas;
		public EventSystem EventSystem;

		// PROPERTY VARIABLES
		internal static TimeSpan BenchmarkTurn;
		internal static List<float> Benchmark;

		// PROPERTY CALCULATED VARIABLES
		internal static int currentDay { get { return int.Parse(DateTime.Now.ToString("dd")); }}
		internal static int currentYear { get { return int.Parse(DateTime.Now.ToString("yyyy")); }}
		// BENCHMARK
		internal static float BenchmarkAverage { get { return Benchmark.Sum(x => x)/Benchmark.Count; }}
		internal static float BenchmarkMax { get { return Benchmark.OrderByDescending(x => x).Take(5).Sum(x => x)/5f; }}
		internal static float BenchmarkMin { get { return Benchmark.OrderBy(x => x).Take(5).Sum(x => x)/5f; }}
		internal static float BenchmarkMedian { get { return Extensions.Median(Benchmark); }}
		internal static int BenchmarkScore {
			get {
				// Lower turn times give a higher score. E.g. speed 10 ms gives normalized 2, log2
				// = 1, score 3000. Speed 5 ms gives 3, about 1.585, score 4754.
				float Speed = (BenchmarkMin + BenchmarkMax + BenchmarkMedian + BenchmarkAverage)/4f;
				float BenchmarkNormalized = 1f + 10f/Speed;
				return (int) (Math.Log(BenchmarkNormalized, 2) * 3000);
			}
		}

		/// <summary>
		/// Main.Mono and Main.Engine are set first, because later steps and coroutines reach the
		/// engine through them. Saves, settings and statistics load only when no scene came before.
		/// </summary>
		private void Awake() {
			// I. Static properties
			Main.Mono = this;
			Main.Engine = this;

			// II. Resource management
			Resources.UnloadUnusedAssets();

			// III. Initialize RNG
			_Random.Value = new System.Random();

			// IV. Benchmark
			Benchmark = new List<float>();

			// V. Load resources
			Lib.Load();

			// VI. Load saves only on startup
			if (Main.previousScene == string.Empty) {
				// Version Check
				Version.Check();
				// Settings
				Settings.Load();
				// Instance
				Instance.Load();
				// Statistics
				Statistics.Load();
			} else {
				UINews.Search();
			}
			// Parties
			Parties.Load();

			// Prepare User Interface
			Language.Load();
			UI.Initialize(this);
		}

		private void Start() {
			// The event system stays off until _Routine.Wait005 has passed, so input is ignored in
			// the first moments.
			StartCoroutine(LateAwake());
		}

		internal static void Vibrate() {
			if (Settings.Data.Vibration) {
				Handheld.Vibrate();
			}
		}

		/// <summary>
		/// Works on a deep copy, so the passed template is never changed by the game.
		/// </summary>
		internal void NewGame(Instance._Data data) {
			Log.Start();

			// I. Clone
			Instance.Data = data.DeepClone();
			// II. Initialize
			Instance.Data.Initialize();

			// V. TIMER
			BenchmarkTurn = Log.Stop();
		}

		internal void LoadGame(Instance._Data data) {
			Log.Start();

			// I. File
			Instance.Data = data;

			// II. Load
			Instance.World.Load();

			// III. Verification
			Instance.Data.LastBuild = Main.Build;

			// IV. TIMER
			BenchmarkTurn = Log.Stop();
		}

		// METHODS
		// 0. SCREENSHOT
		public static void Screenshot() {
			if (Application.isPlaying) {
				// Screenshot names are whole numbers, and the next one is the highest plus
				// one. Any other .jpg in the folder counts as 0. 3 is the size
				// multiplier.
				string[] files = Directory.GetFiles(Application.dataPath + "/Images/Screenshot/", "*.jpg");
				int a = 1;
				if (files.Length > 0) {
					int[] array = new int[files.Length];
					for (int i = 0; i < files.Length; i++) {
						Log.ENGINE(Path.GetFileNameWithoutExtension(files[i]));
						int.TryParse(Path.GetFileNameWithoutExtension(files[i]), out array[i]);
					}
					a = array.OrderByDescending(x => x).FirstOrDefault() + 1;
				}
				Application.CaptureScreenshot(Application.dataPath + "/Images/Screenshot/" + a + ".jpg", 3);
				Log.EDITOR("Screenshot");
			}
		}

		private void Update() {
			// UI SCALE
			if (UI.savedWidth != UI.w || UI.savedHeight != UI.h) {
				UI.Scale();
			}
		}

		private IEnumerator LateAwake() {
			yield return _Routine.Wait005;
			EventSystem.enabled = true;
		}
	}
}
