/*
 * Builds the list of starting parties: a fresh _Party per Lib.Parties template, then any saved in
 * a binary file under persistent data. Load needs Lib loaded first; Delete removes the file but
 * leaves All as it is.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Politics
{
	/// <summary>
	/// The parties a game can start with: one for each template of Lib.Parties, then those saved
	/// in the party file.
	/// </summary>
	public static class Parties
	{
		internal static List<_Party> All = new List<_Party>();

		internal static string Path { get { return UnityEngine.Application.persistentDataPath + "/parties" + Main.partiesExtension; } }

		internal static void Load()
		{
			// Rebuilt on each call, so loading again does not add duplicates.
			All = Lib.Parties.Select(x => new _Party(x)).ToList();
			if (!File.Exists(Path))
			{
				return;
			}
			try
			{
				using (FileStream file = File.OpenRead(Path))
				{
					var data = (_Data)new BinaryFormatter().Deserialize(file);
					// A file of an older version is skipped without being deleted.
					if (data.Version >= Main.partiesVersion)
					{
						All.AddRange(data.Parties);
					}
				}
			}
			catch (System.Exception e)
			{
				// A read failure keeps only the templates.
				Log.WARNING("PARTIES RESET | " + e.Message);
			}
		}

		internal static void Delete()
		{
			if (File.Exists(Path))
			{
				File.Delete(Path);
			}
		}

		[System.Serializable]
		public class _Data
		{
			public int Version;
			public List<_Party> Parties = new List<_Party>();
		}
	}
}
