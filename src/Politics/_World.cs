/*
 * Holds one game's world state and advances it a week at a time. Initialize builds a fresh world
 * from Lib data, while Load restores the unsaved parts of a deserialized world. End decides
 * whether a turn may start, then launches WeekRoutine and the calendar coroutine; the routine runs
 * weekly and yearly updates, awards points, checks defeats, records statistics and autosaves, then
 * waits for the calendar before refreshing the UI.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.UI;

namespace Politics {
	[System.Serializable]
	public class _World {
		internal int PopulationIDs = 1;
		internal List<_Country> Countries;
		internal List<_Yearbook> Yearbooks;
		internal List<_Organisation> Organizations;
		internal List<int> MainIdeology;
		internal int parameterID;
		internal _Trends Trends;

		internal int mainIdeologyID { get { return MainIdeology.Last(); }}
		internal int maxParameter { get { return Instance.Country.AvailableLawsParameter(parameterID); }}
		internal int Population { get { return Instance.Country.Population + Instance.Country.Competitors.Sum(x => x.AI.Population); }}
		/// <summary>
		/// Rankings are rebuilt on every read; the player's country is read from its own fields and
		/// every other country from its AI fields, and points ties fall back to population.
		/// </summary>
		internal List<_Country> RankPoints { get { return Countries.OrderByDescending(x => x.Points).ThenByDescending(x => Instance.Country == x ? x.Population : x.AI.Population).ToList(); }}
		internal List<_Country> RankPopulation { get { return Countries.OrderByDescending(x => Instance.Country == x ? x.Population : x.AI.Population).ToList(); }}
		internal List<_Country> RankPopulationChange { get { return Countries.OrderByDescending(x => Instance.Country == x ? x.Population - x.YearbookPopulation.Last() : x.AI.Population - x.YearbookPopulation.Last()).ToList(); }}
		internal List<_Country> RankHappiness { get { return Countries.OrderByDescending(x => Instance.Country == x ? x.Happiness : x.AI.Happiness).ToList(); }}
		internal List<List<_Country>> RankParameters {
			get {
				List<List<_Country>> list = new List<List<_Country>>();

				foreach (_Parameter parameter in Instance.Country.Parameters) {
					// One ranking per parameter, in the order of the player's Parameters list; AI
					// values are pairs with the parameter ID at index 0 and the supply at index 1.
					list.Add(Countries.OrderByDescending(x => Instance.Country == x ? x.Parameters.First(y => y.ID == parameter.ID).Supply : x.AI.Parameters.First(y => y[0] == parameter.ID)[1]).ToList());
				}

				return list;
			}
		}
		internal List<int> RankParametersValue {
			get {
				List<int> list = new List<int>();

				// Index parameterID-1 treats parameter IDs as 1-based positions in that list; the
				// supplies come back in ranking order.
				foreach (_Country country in RankParameters[parameterID-1]) {
					list.Add(country == Instance.Country ? country.Parameters.First(x => x.ID == parameterID).Supply : country.AI.Parameters.First(x => x[0] == parameterID)[1]);
				}

				return list;
			}
		}
		internal List<_Party> Parties { get {
				List<_Party> list = new List<_Party>();

				foreach (_Country country in Countries) {
					list.AddRange(country.Parties);
				}

				return list;
			}
		}
		internal List<_Party> PartiesActive { get {
				List<_Party> list = new List<_Party>();

				foreach (_Country country in Countries) {
					list.AddRange(country.PartiesActive);
				}

				return list;
			}
		}

		/// <summary>
		/// Refreshing stays off while the world is built, and Game.Initialize runs only after it is
		/// turned back on.
		/// </summary>
		internal void Initialize() {
			// 0. Disable Data Refreshing until this function is done
			Instance.Game.refreshActive = false;

			// 1. Ideologies
			MainIdeology = new List<int>() {
				Lib.Ideologies.Random().ID
			};

			// 2. Organizations
			Organizations = new List<_Organisation>();
			foreach (_OrganisationData data in Lib.Organizations) {
				Organizations.Add(new _Organisation(data));
			}

			// 3. Countries
			Countries = new List<_Country>();
			for (int a = 0; a < Lib.Countries.Length; a++) {
				Countries.Add(new _Country(Lib.Countries[a]));
				Countries[a].Initialize();
			}

			// 4. Parameters
			parameterID = Instance.Country.ParametersActive.RandomOrDefault().ID;

			// 5. Yearbooks
			Yearbooks = new List<_Yearbook>();
			// Years is indexed by Year-1, so this opens the yearbook for the current year.
			Yearbooks.Add(new _Yearbook(Instance.Country.Calendar.Years[Instance.Year-1]));

			// 6. Trend (hints)
			Trends = new _Trends(this);

			// 7. Turn on refreshing
			Instance.Game.refreshActive = true;


			Instance.Game.Initialize();
		}

		/// <summary>
		/// The trends' world link and function table are not serialized, so they are rebuilt before
		/// each country's Load.
		/// </summary>
		internal void Load() {
			// 0. Trend (hints)
			Trends.Initialize(this);

			// 7. Country
			foreach (_Country country in Countries) {
				country.Load();
			}
		}

		internal void End() {
			// RTurn stays set while a turn runs and is cleared only at the end of WeekRoutine, so
			// repeated End calls do nothing meanwhile.
			if (Instance.RTurn != null) {
				return;
			}

			if (UIDebug.Record) {
				Log.Start();
			}

			if (Instance.Data.complete && !Instance.Data.completeContinue) {
				UI.Navigation.Move(Lib.UI.Game, UI.Direction.FORWARD, Lib.UI.End);
				return;
			}

			// A pending calendar confirmation runs if its requirements hold, and the turn does not
			// advance either way.
			if (Instance.Game.Calendar.SelectedConfirm != null) {
				if (Instance.Game.Calendar.SelectedRequirements()) {
					Instance.Game.Calendar.SelectedConfirm();
				}

				return;
			}

			if (Instance.Country.Calendar.Week.Element != null) {
				// An unchecked weekly calendar element is opened for the player and holds the turn
				// back.
				if (!Instance.Country.Calendar.Week.Element.Checked) {
					Instance.Game.Calendar.Open(Instance.Country.Calendar.Week);
					return;
				} else {
					Instance.Country.Calendar.Week.Element.Checked = true;
				}
			}

			// 0. Disable Data Refreshing until this function is done
			Instance.Game.refreshActive = false;

			// CALENDAR WINDOW
			if (Instance.Game.Calendar.currentWindow != null) {
				Instance.Game.Calendar.currentWindow.Close();
			}
			
			switch (Instance.Data.Mode) {
				case Instance._Mode.Standard:
				case Instance._Mode.Advanced:
				case Instance._Mode.Random:
					// In release builds the rate counter drops once per turn in these modes; on
					// the turn it reaches 0 the rate screen opens and settings are saved.
					if (Main.Status == Main._Status.Release && Settings.Data.Rate > 0) {
						Settings.Data.Rate--;
						if (Settings.Data.Rate == 0) {
							UI.Navigation.Move(Lib.UI.Game, UI.Direction.FORWARD, Lib.UI.Rate);
							Settings.Save();
						}
					}
					break;
			}

			// INCREMENT TURN
			Instance.Data.Turn++;

			Main.Mono.StartCoroutine(Instance.RTurn = WeekRoutine());
			Main.Mono.StartCoroutine(Instance.RCalendar = Instance.Game.Calendar.Simple.Forward());
		}

		private IEnumerator WeekRoutine() {
			// TURN OFF UI
			Instance.Game.TurnImage.color = UI.DisabledColor;
			Audio.Play(Lib.Audio.Turn);
			yield return null;

			// WEEK
			Trends.EndWeek();
			foreach (_Country country in Countries) {
				yield return country.EndWeek();
			}

			// YEAR
			if (Instance.Week == 1) {
				foreach (_Country country in Countries) {
					yield return country.EndYear();
				}

				// ANALYTICS
				_Analytics.Add("game_years");
				// Year is one ahead of the years completed, so reaching Year 2 reports game_year1.
				switch (Instance.Year) {
					case   2: _Analytics.Add("game_year1") ; break;
					case   4: _Analytics.Add("game_year3") ; break;
					case   6: _Analytics.Add("game_year5") ; break;
					case  11: _Analytics.Add("game_year10"); break;
					case  21: _Analytics.Add("game_year20"); break;
					case  31: _Analytics.Add("game_year30"); break;
					case  51: _Analytics.Add("game_year50"); break;
					case  71: _Analytics.Add("game_year70"); break;
				}

				// IDEOLOGIES
				MainIdeology.Add(Lib.Ideologies.Where(x => x.ID != MainIdeology.Last()).RandomOrDefault().ID);
				parameterID = Instance.Country.ParametersActive.RandomOrDefault().ID;

				// MISSIONS
				RankPopulationChange[0].Points++;
				// The top population grower scores before the loop, then each country in the top
				// half, rounded down, scores once, so the leader gains 2; with 7 countries i = 3
				// and ranks 0 to 2 score.
				int i = _Math.RoundDown(Countries.Count / 2f);
				for (int a = 0; a < i; a++) {
					RankPopulationChange[a].Points++;
				}
				// Every country tied with the leader on the parameter just picked above scores;
				// values 50, 50, 30 reward the first two. Both lists sort by the same key, so
				// position a matches.
				int parameterReference = RankParametersValue[0];
				for (int a = 0; a < Countries.Count; a++) {
					if (RankParametersValue[a] == parameterReference) {
						RankParameters[parameterID-1][a].Points++;
					}
				}

				// YEARBOOK
				Instance.Country.AddYearbook();
				foreach (_Country country in Instance.Country.Competitors) {
					country.AddYearbookAI();
				}
				Yearbooks.Last().Release();
				Yearbooks.Add(new _Yearbook(Instance.Country.Calendar.Years[Instance.Year-1]));

				// STATISTICS
				switch (Instance.Data.Mode) {
					case Instance._Mode.Standard:
					case Instance._Mode.Advanced:
						Statistics.Data.Difficulties.Add(Instance.Data.Difficulty.Value);
						break;
				}
			}

			// MISSIONS
			if (Instance.Turn == 2 && Instance.Data.Mode != Instance._Mode.Tutorial) {
				_Mission.Add(1, true);
			}

			// DEFEATS
			if (Instance.Party.Money + Instance.Party.MoneyBalance < 0) {
				Instance.Data.Complete(Instance._CompleteType.Defeat, 1);
			}
			if (Instance.Country.Budget <= -200) {
				Instance.Data.Complete(Instance._CompleteType.Defeat, 2);
			}

			// STATISTICS - Privacy Policy
			_Thread.Run(delegate {
				Statistics.Data.Turns++;
				if (Instance.Turn % 20 == 0) {
					Statistics.Data.FavouriteCountry.Add(Instance.Data.CountryID, 1);
				}
				if (Instance.Turn > Statistics.Data.MaxTurns) {
					Statistics.Data.MaxTurns = Instance.Turn;
				}
				if (Instance.Country.Points > Statistics.Data.MaxPoints) {
					Statistics.Data.MaxPoints = Instance.Country.Points;
				}
				if (Instance.Country.Population > Statistics.Data.MaxPopulation) {
					Statistics.Data.MaxPopulation = Instance.Country.Population;
				}
				if (Instance.Country.Happiness > Statistics.Data.MaxHappiness) {
					Statistics.Data.MaxHappiness = Instance.Country.Happiness;
				}
				if (Instance.Country.Budget > Statistics.Data.MaxBudget) {
					Statistics.Data.MaxBudget = Instance.Country.Budget;
				}
				if (Instance.Party.Voters > Statistics.Data.MaxVoters) {
					Statistics.Data.MaxVoters = Instance.Party.Voters;
				}
			}, Statistics.Save);

			// RANDOM
			_Random.Value = new System.Random();

			// BENCHMARK OLD
			if (UIDebug.Record) {
				Engine.BenchmarkTurn = Log.Stop();
				// Newest turn time goes first and the oldest is dropped beyond 45, so the
				// benchmark figures cover the last 45 recorded turns.
				Engine.Benchmark.Insert(0, (float)Engine.BenchmarkTurn.TotalMilliseconds);
				if (Engine.Benchmark.Count > 45) {
					Engine.Benchmark.RemoveAt(Engine.Benchmark.Count -1);
				}
			}

			// SAVE
			Instance.Save(Instance._Type.Auto);

			// Waits a frame at a time until RCalendar is null again before refreshing.
			while (Instance.RCalendar != null) {
				yield return null;
			}

			// 1. Turn on refreshing
			Instance.Game.refreshActive = true;
			Instance.Game.Refresh();
			Instance.Country.Parliament.RefreshPanel();
			
			Instance.Game.TurnImage.color = Color.white;
			Instance.RTurn = null;
			yield break;
		}

		[OnDeserializing()]
		private void OnDeserializing(StreamingContext sc) {
		}

		[System.Serializable]
		public class _Trends {
			[System.NonSerialized]
			internal _World World;
			[System.NonSerialized]
			internal Dictionary<int, _TrendFunc> List;
			internal Dictionary<int, _Trend> Elements;

			/// <summary>
			/// The hint trend, ID 1, starts with a cooldown between 30 and 80.
			/// </summary>
			public _Trends(_World w) {
				Initialize(w);

				Elements = new Dictionary<int, _Trend>();
				foreach (KeyValuePair<int, _TrendFunc> value in List) {
					Elements.Add(value.Key, new _Trend(value.Key));
				}

				Elements[1].Cooldown = _Random.Range(30, 80);
			}

			internal void Initialize(_World w) {
				// Must run again after loading, before EndWeek or Set, since only Elements is
				// saved.
				World = w;
				List = new Dictionary<int, _TrendFunc>() {
					{ 1, set_hints }
				};
			}

			internal void EndWeek() {
				foreach (KeyValuePair<int, _Trend> element in Elements) {
					if (element.Value.EndWeek()) {
						Set(element.Key);
					}
				}
			}

			internal void Set(int id) {
				if (Instance.Data.Mode == Instance._Mode.Benchmark) {
					return;
				}

				List[id].Invoke(Elements[id]);
			}

			private void set_hints(_Trend trend) {
				// Fires with 10% chance and offers only hints not yet in settings; once one is
				// shown, the next cooldown is 50 to 150 with 80% chance, otherwise 30 to 60. A
				// failed roll or no hints left leaves the cooldown unchanged.
				if (_Random.Probability(0.1f)) {
					List<_HintData> list = Lib.Hints.Where(x => !Settings.Data.Hints.Any(y => y == x.ID)).ToList();
					if (list.Count > 0) {
						_Hint.Add(list.Random().ID);
						if (_Random.Probability(0.8f)) {
							trend.Cooldown = _Random.Range(50, 150);
						} else {
						trend.Cooldown = _Random.Range(30, 60);
						}
					}
				}
			}
		}
	}
}
