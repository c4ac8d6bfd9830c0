using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Politics
{
	/// <summary>
	/// The running game and the saved games. Week and Year follow from the turn and the start
	/// week: a year has 52 weeks, and Year counts from 1.
	/// </summary>
	public static class Instance
	{
		public enum _Mode { Standard, Advanced, Random, Tutorial, Benchmark }
		public enum _CompleteType { Defeat, Victory }
		public enum _Type { Auto, Manual }

		internal const int minYear = 1900;
		internal const int maxYear = 2100;

		internal static _Data Data;
		internal static List<_Data> Saves = new List<_Data>();
		internal static IEnumerator RTurn;
		internal static IEnumerator RCalendar;

		internal static _World World { get { return Data.World; } }
		internal static _Country Country { get { return World.Countries.Find(x => x.ID == Data.CountryID); } }
		internal static _Party Party { get { return Country.Parties.Find(x => x.ID == Data.PartyID); } }
		internal static UIGame Game { get { return Lib.UI.Game; } }
		internal static int Turn { get { return Data.Turn; } }
		internal static int Week { get { return (Data.startWeek - 1 + Turn - 1) % 52 + 1; } }
		internal static int Year { get { return (Data.startWeek - 1 + Turn - 1) / 52 + 1; } }

		static string Folder { get { return UnityEngine.Application.persistentDataPath + Main.saveDirectory; } }

		/// <summary>
		/// Auto saves follow the AutoSave setting. The game keeps its file once it has one.
		/// </summary>
		internal static void Save(_Type type)
		{
			if (type == _Type.Auto && !Settings.Data.AutoSave)
			{
				return;
			}
			Directory.CreateDirectory(Folder);
			if (string.IsNullOrEmpty(Data.Directory))
			{
				Data.Directory = Folder + DateTime.Now.Ticks + Main.gameExtension;
			}
			Data.Build = Main.Build;
			Data.Version = Main.savegameVersion;
			using (FileStream file = File.Create(Data.Directory))
			{
				new BinaryFormatter().Serialize(file, Data);
			}
			Saves.RemoveAll(x => x.Directory == Data.Directory);
			Saves.Insert(0, Data.DeepClone());
		}

		/// <summary>
		/// Reads every saved game, newest first; a file that cannot be read or is of an older
		/// format is left out.
		/// </summary>
		internal static void Load()
		{
			Saves = new List<_Data>();
			if (!Directory.Exists(Folder))
			{
				return;
			}
			foreach (string path in Directory.GetFiles(Folder, "*" + Main.gameExtension).OrderByDescending(File.GetLastWriteTimeUtc))
			{
				try
				{
					using (FileStream file = File.OpenRead(path))
					{
						var data = (_Data)new BinaryFormatter().Deserialize(file);
						if (data.Version < Main.savegameVersion)
						{
							Log.WARNING("SAVE TOO OLD | " + path);
							continue;
						}
						data.Directory = path;
						Saves.Add(data);
					}
				}
				catch (Exception e)
				{
					Log.WARNING("SAVE SKIPPED | " + path + " | " + e.Message);
				}
			}
		}

		internal static void DeleteAll()
		{
			if (Directory.Exists(Folder))
			{
				Directory.Delete(Folder, true);
			}
			Saves = new List<_Data>();
		}

		[Serializable]
		public class _Data
		{
			public _Mode Mode;
			public int Version;
			public int Build;
			public int LastBuild;
			public string Directory;
			public int Turn;
			public int startYear;
			public int startWeek;
			public int CountryID;
			public int PartyID;
			public _Difficulty Difficulty;
			public bool complete;
			public bool completeContinue;
			public List<int> completeReasons = new List<int>();
			public bool disableEvents;
			public bool sandbox;
			public _World World;

			/// <summary>
			/// A playable template; it reads no content, so it works before Lib is loaded.
			/// </summary>
			public _Data(_Mode mode)
			{
				Mode = mode;
				startYear = 2000;
				startWeek = 1;
				CountryID = 1;
				PartyID = 1;
				Difficulty = new _Difficulty();
			}

			internal void Initialize()
			{
				Turn = 1;
				Directory = null;
				Statistics.Data.Games++;
				World = new _World();
				World.Initialize();
				Statistics.Data.FavouriteIdeology.Add(Instance.Party.IdeologyID, 1);
			}

			/// <summary>
			/// Ends the game; each reason is recorded once.
			/// </summary>
			internal void Complete(_CompleteType type, int reason)
			{
				if (!complete)
				{
					if (type == _CompleteType.Victory)
					{
						Statistics.Data.GamesWon++;
					}
					else
					{
						Statistics.Data.GameFail++;
					}
				}
				complete = true;
				completeReasons.Add(reason);
			}
		}
	}
}
