/*
 * Runs at startup through Check, which reads the stored format number. Settings, statistics,
 * parties and instances are wiped when that number is below Main.resetVersion or the file cannot
 * be read. The current number is then written back.
 */
using UnityEngine;
using System.IO;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Politics
{
	/// <summary>
	/// Stores a format number on disk and wipes saved game data when it is older than
	/// Main.resetVersion or unreadable.
	/// </summary>
	public class Version
	{
		internal static _Data Data;

		/// <summary>
		/// Reads the static Data, so it has a value only after Check has loaded or saved it.
		/// </summary>
		internal int ID {
			get { return Data.ID; }
		}

		internal static void Check ()
		{
			if (File.Exists(Path)) {
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				// The binder allows only _Data. Any other type in the stream throws, and the catch
				// turns that into a wipe.
				binaryFormatter.Binder = new DataBinder();
				FileStream fileStream = null;
				try {
					fileStream = File.Open(Path, FileMode.Open);
					Data = (_Data)binaryFormatter.Deserialize(fileStream);
					if (Data.ID < Main.resetVersion) {
						Log.WARNING("COMPLETE TRIGGERED WIPE");
						Wipe();
					}
				}
				catch (Exception e) {
					Log.WARNING("COMPLETE EXCEPTION RESET | " + e);
					Wipe();
				}
				finally {
					if (fileStream != null) {
						fileStream.Close();
					}
				}
			}
			// Always rewrites the file with Main.resetVersion, so a wipe happens only once.
			Save();
		}

		private static void Save ()
		{
			// A fresh _Data replaces whatever was read.
			Data = new _Data();
			Data.ID = Main.resetVersion;
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			// File.Create replaces any existing file.
			FileStream fileStream = File.Create(Path);
			binaryFormatter.Serialize(fileStream, Data);
			fileStream.Close();
		}

		public static void Wipe ()
		{
			Settings.Delete();
			Statistics.Delete();
			Parties.Delete();
			Instance.DeleteAll();
		}

		[Serializable]
		public class _Data
		{
			public int ID;
		}

		private sealed class DataBinder : SerializationBinder
		{
			public override Type BindToType ( string assemblyName, string typeName )
			{
				if (typeName == typeof(_Data).FullName) {
					return typeof(_Data);
				}
				throw new SerializationException("Unexpected type " + typeName);
			}
		}

		internal static string Path {
			get {
				return Application.persistentDataPath + "/version" + Main.versionExtension;
			}
		}
	}
}
