/*
 * Holds app-wide constants and state, plus persisted settings and statistics. Main provides file
 * extensions, per-format version numbers and the MonoBehaviour that static code uses to start
 * coroutines. Settings and Statistics each keep one _Data object, read with BinaryFormatter from a
 * file under the persistent data path. That object is replaced with defaults when the file is
 * missing, unreadable or stamped with an older format version. Saving stamps the current version
 * and build, then hands the write to _Thread.Run.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Politics
{
	public static class Main
	{
		public enum _Status { Alpha, Beta, Release }
		/// <summary>
		/// Host for coroutines started from static classes. Settings.Load calls StartCoroutine on
		/// it, so it must be assigned before that call.
		/// </summary>
		internal static MonoBehaviour Mono;
		internal static Engine Engine;
		public static _Status Status = _Status.Release;
		public static string Version { get { return UnityEngine.Application.version; } }
		/// <summary>
		/// Parsed from the name of layer 10. int.Parse throws FormatException if that name is not a
		/// plain integer.
		/// </summary>
		public static int Build { get { return int.Parse(UnityEngine.LayerMask.LayerToName(10)); } }
		public static string FullVersion { get { return Version + "." + Build; } }
		public const string name = "Laws of Civilization";
		public const string release = "15.November.2018";
		public const string developer = "Obnerix Zalterel";
		public const string company = "SelreVia";
		public const string copyright = "SelreVia © 2018";
		public const string vat = "IT00000000000";
		public const string email = "support@selrevia.example";
		public const string homepage = "www.selrevia.example";
		public const string homepageUrl = "http://www.selrevia.example";
		public const string twitterUrl = "https://twitter.com/SelreVia";
		public const string facebookUrl = "https://www.facebook.com/SelreVia";
		public const string discordUrl = "https://discord.gg/INVITE_CODE";
		public const string fullUrlPc = "https://play.google.com/store/apps/details?id=com.ObnerixZalterel.LawsofCivilization";
		public const string liteUrlPc = "https://play.google.com/store/apps/details?id=com.SelreVia.LawsofCivilization";
		public const string fullUrlAndroid = "market://details?id=com.ObnerixZalterel.LawsofCivilization";
		public const string liteUrlAndroid = "market://details?id=com.SelreVia.LawsofCivilization";
		public const string fullUrliOS = "itms-apps://itunes.apple.com/app/idFULL_APP_ID?mt=8";
		public const string liteUrliOS = "itms-apps://itunes.apple.com/app/idLITE_APP_ID?mt=8";
		public const string slidedbUrl = "http://www.slidedb.com/games/laws-of-civilization";
		public const string indiedbUrl = "http://www.indiedb.com/games/laws-of-civilization";
		public const string changeLogUrl = "http://www.selrevia.example/lawsofcivilization/Changelog.txt";
		internal static string previousScene = string.Empty;
		public const string saveDirectory = "/Saves/";
		public const string languageDirectory = "/Languages/";
		public const string gameExtension = ".locgame";
		public const string settingsExtension = ".locsettings";
		public const string statisticsExtension = ".locstatistics";
		public const string partiesExtension = ".locparty";
		public const string versionExtension = ".locv";
		internal const bool analytics = true;
		/// <summary>
		/// Compared with the Version stored in each file. Settings.Load and Statistics.Load discard
		/// any file stamped with a lower value, so raising a number here resets that kind of data
		/// for existing players.
		/// </summary>
		public const int settingsVersion = 7;
		public const int statisticsVersion = 3;
		public const int partiesVersion = 7;
		public const int savegameVersion = 7;
		public const int resetVersion = 20;

		public static void OpenFull()
		{
			UnityEngine.Application.OpenURL(fullUrlAndroid);
		}

		public static void OpenLite()
		{
			UnityEngine.Application.OpenURL(liteUrlAndroid);
		}
	}

	public static class Settings
	{
		/// <summary>
		/// Serializable settings record. Its field initialisers and constructor are exactly what a
		/// reset produces.
		/// </summary>
		[System.Serializable]
		public class _Data
		{
			public int Version;
			public int Build;
			public bool Help = true;
			public bool Quality = true;
			public bool Sound = true;
			public bool Vibration = true;
			public bool AutoSave = true;
			public bool Battery;
			public bool Fullscreen;
			public int Language;
			public Instance._Data Standard;
			public Instance._Data Advanced;
			public bool Tutorial;
			public List<int> Messages;
			public List<int> Hints;
			public List<int> Ads;
			public int Rate = 180;
			public List<string> Genuine;
			public List<List<int>> Achievements;

			public _Data()
			{
				Standard = new Instance._Data(Instance._Mode.Standard);
				Advanced = new Instance._Data(Instance._Mode.Advanced);
				Messages = new List<int>();
				Hints = new List<int>();
				// Starts as [current day, 0], using Engine.currentDay at the moment the defaults
				// are built.
				Ads = new List<int>() { Politics.Engine.currentDay, 0 };
				Genuine = new List<string>();
				Achievements = new List<List<int>>();
			}
		}

		internal static _Data Data;

		internal static int frameRate
		{
			get
			{
				if (Data.Battery)
				{
					return 60;
				}
				else
				{
					return 70;
				}
			}
		}

		internal static void DefaultResolution()
		{
			UnityEngine.Screen.SetResolution(600, 800, false);
		}

		/// <summary>
		/// Applies Data to Unity's quality and application settings and then saves. Because Load
		/// always calls this, every Load also rewrites the settings file.
		/// </summary>
		internal static void Set()
		{
			QualitySettings.particleRaycastBudget = 0;
			QualitySettings.maxQueuedFrames = 2;
			QualitySettings.vSyncCount = 0;
			// vSyncCount is 0 above, which lets targetFrameRate take effect; the result is 60 with
			// Battery on, otherwise 70.
			UnityEngine.Application.targetFrameRate = frameRate;
			UnityEngine.Application.runInBackground = false;

			// Only logs; startup continues either way.
			if (UnityEngine.Application.genuineCheckAvailable && !UnityEngine.Application.genuine)
			{
				Log.ERROR("Application isn't genuine");
			}

			if (Data.Quality)
			{
				UnityEngine.QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
				UnityEngine.QualitySettings.antiAliasing = 2;
			}
			else
			{
				UnityEngine.QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
				UnityEngine.QualitySettings.antiAliasing = 0;
			}

			Save();
		}

		internal static string Path { get { return UnityEngine.Application.persistentDataPath + "/settings" + Main.settingsExtension; } }

		/// <summary>
		/// Path is read into p, and Version and Build are stamped, on the calling thread. The
		/// delegate passed to _Thread.Run then uses only the captured string and Data. File.Create
		/// overwrites any existing file.
		/// </summary>
		internal static void Save()
		{
			string p = Path;
			Data.Version = Main.settingsVersion;
			Data.Build = Main.Build;

			_Thread.Run(() =>
			{
				BinaryFormatter Format = new BinaryFormatter();
				FileStream File = System.IO.File.Create(p);
				try { Format.Serialize(File, Data); }
				finally { File.Close(); }
			});
		}

		/// <summary>
		/// Keeps the stored Data only if it deserializes and its Version is not below
		/// settingsVersion; a newer Version is accepted as is. Any exception while opening, reading
		/// or casting falls back to defaults, and finally closes the stream in every case.
		/// </summary>
		internal static void Load()
		{
			if (System.IO.File.Exists(Path))
			{
				BinaryFormatter Format = new BinaryFormatter();
				FileStream File = null;
				try
				{
					File = System.IO.File.Open(Path, FileMode.Open);
					Data = (_Data)Format.Deserialize(File);
					if (Main.settingsVersion > Data.Version)
					{
						Log.WARNING("SETTINGS TRIGGER RESET");
						Data = new _Data();
					}
				}
				catch (System.Exception e)
				{
					Log.WARNING("SETTINGS RESET | " + e);
					Data = new _Data();
				}
				finally
				{
					if (File != null)
					{
						File.Close();
					}
				}
			}
			else
			{
				Data = new _Data();
			}

			Set();

			Main.Mono.StartCoroutine(Blacklist());
		}

		public static void Delete()
		{
			if (System.IO.File.Exists(Path))
			{
				System.IO.File.Delete(Path);
			}
		}

		/// <summary>
		/// Downloads a text list and applies it to Data.Genuine. The text is split on '\n', lines
		/// of two characters or fewer are skipped, the first character picks the action and the
		/// rest is the value. For example, '+abc' adds 'abc' once and '-abc' removes every 'abc';
		/// any other first character is ignored. The file is saved only when the response text is
		/// non-empty.
		/// </summary>
		static IEnumerator Blacklist()
		{
			string url = "http://www.selrevia.example/lawsofcivilization/Blacklist.txt";
			WWW www = new WWW(url);
			yield return www;

			if (www.text != string.Empty)
			{
				string[] list = www.text.Split('\n');
				foreach (var x in list)
				{
					if (x.Length > 2)
					{
						string content = x.Remove(0, 1);

						switch (x[0])
						{
							case '+':
								if (Data.Genuine.Any(y => y == content) == false)
								{
									Data.Genuine.Add(content);
								}
								break;
							case '-':
								if (Data.Genuine.Any(y => y == content))
								{
									Data.Genuine.RemoveAll(z => z == content);
								}
								break;
						}
					}
				}

				Save();
			}
		}
	}

	public static class Statistics
	{
		/// <summary>
		/// Lifetime play statistics, stored like Settings but in their own file with their own
		/// format version. Load here neither applies nor saves anything.
		/// </summary>
		[System.Serializable]
		public class _Data
		{
			public int Version;
			public int Build;
			public long Turns;
			public long MaxTurns;
			public int Games;
			public int GamesWon;
			public int GameFail;
			public long LawsApproved;
			public long LawsRejected;
			public int MaxPoints;
			public int MaxPopulation;
			public int MaxHappiness;
			public int MaxBudget;
			public List<int> Difficulties;
			public _Element FavouriteCountry;
			public _Element FavouriteIdeology;
			public long MoneySpent;
			public long BlackMoneySpent;
			public float MaxVoters;

			public _Data()
			{
				FavouriteCountry = new _Element();
				FavouriteIdeology = new _Element();
				Difficulties = new List<int>();
			}

			[OnDeserializing]
			void OnDeserializing(StreamingContext sc)
			{
			}
		}

		/// <summary>
		/// Per-id counts stored as [id, count] lists, such as the favourite country or ideology.
		/// First reports the id with the highest count.
		/// </summary>
		[System.Serializable]
		public class _Element
		{
			List<List<int>> Elements;

			public _Element()
			{
				Elements = new List<List<int>>();
			}

			/// <summary>
			/// Adds to an existing count or starts a new pair. Adding 2 to a new id 4 twice gives
			/// [4, 4].
			/// </summary>
			internal void Add(int id, int add)
			{
				if (Elements.Any(x => x[0] == id))
				{
					var data = Elements.Find(x => x[0] == id);
					data[1] = data[1] + add;
				}
				else
				{
					Elements.Add(new List<int> { id, add });
				}
			}

			/// <summary>
			/// Subtracts only while the count is above zero, so 1 minus 3 becomes -2 and further
			/// removals are then skipped. An unknown id is recorded as [id, 0].
			/// </summary>
			internal void Remove(int id, int remove)
			{
				if (Elements.Any(x => x[0] == id))
				{
					if (Elements.Find(x => x[0] == id)[1] > 0)
					{
						var data = Elements.Find(x => x[0] == id);
						data[1] = data[1] - remove;
					}
				}
				else
				{
					Elements.Add(new List<int> { id, 0 });
				}
			}

			/// <summary>
			/// OrderByDescending is stable, so the earlier pair wins a tie: [[3,5],[7,9],[2,9]]
			/// yields 7. An empty list yields 0.
			/// </summary>
			internal int First
			{
				get
				{
					if (Elements.Count > 0)
					{
						return Elements.OrderByDescending(x => x[1]).FirstOrDefault()[0];
					}
					else
					{
						return 0;
					}
				}
			}
		}

		internal static _Data Data;

		internal static void Load()
		{
			if (System.IO.File.Exists(Path))
			{
				BinaryFormatter Format = new BinaryFormatter();
				FileStream File = null;
				try
				{
					File = System.IO.File.Open(Path, FileMode.Open);
					Data = (_Data)Format.Deserialize(File);
					if (Main.statisticsVersion > Data.Version)
					{
						Log.WARNING("STATISTICS TRIGGER RESET");
						Data = new _Data();
					}
				}
				catch (System.Exception e)
				{
					Log.WARNING("STATISTICS RESET | " + e);
					Data = new _Data();
				}
				finally
				{
					if (File != null)
					{
						File.Close();
					}
				}
			}
			else
			{
				Data = new _Data();
			}
		}

		internal static string Path { get { return UnityEngine.Application.persistentDataPath + "/statistics" + Main.statisticsExtension; } }

		internal static void Save()
		{
			string p = Path;
			Data.Version = Main.statisticsVersion;
			Data.Build = Main.Build;

			_Thread.Run(() =>
			{
				BinaryFormatter Format = new BinaryFormatter();
				FileStream File = System.IO.File.Create(p);
				try { Format.Serialize(File, Data); }
				finally { File.Close(); }
			});
		}

		public static void Delete()
		{
			if (System.IO.File.Exists(Path))
			{
				System.IO.File.Delete(Path);
			}
		}
	}
}
