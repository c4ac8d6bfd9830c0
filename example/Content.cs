/*
 * Loads tab-separated tables from a data folder into new Unity components by reflection. Folder
 * searches upward, first from the app's base directory and then from the current directory, for a
 * directory holding data/countries.tsv. Load reads a file there, takes its first non-blank line as
 * the header and makes one GameObject per row. Set follows each dotted header name through nested
 * fields and converts the cell by the field's type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Politics.Host
{
	/// <summary>
	/// Reads the content of data/: one tab-separated file per Lib array, a header of field names
	/// and one row per entry. Lists are space-separated; a TextAsset names a file in data/; a
	/// List of Sprite gives the number of blank sprites.
	/// </summary>
	public static class Content
	{
		/// <summary>
		/// Searched again on each read, including once per TextAsset cell; null when neither start
		/// finds the file.
		/// </summary>
		public static string Folder { get { return Find(AppContext.BaseDirectory) ?? Find(Directory.GetCurrentDirectory()); } }

		static string Find(string from)
		{
			// Climbs until the root, whose Parent is null.
			for (var dir = new DirectoryInfo(from); dir != null; dir = dir.Parent)
			{
				if (File.Exists(System.IO.Path.Combine(dir.FullName, "data", "countries.tsv")))
				{
					return System.IO.Path.Combine(dir.FullName, "data");
				}
			}
			return null;
		}

		public static T[] Load<T>(string file, Transform parent) where T : Component
		{
			// Blank lines go before the header is taken, so a file of only blank lines makes
			// lines[0] throw.
			string[] lines = File.ReadAllLines(System.IO.Path.Combine(Folder, file)).Where(x => x.Trim().Length > 0).ToArray();
			string[] header = lines[0].Split('\t');
			var list = new List<T>();
			foreach (string line in lines.Skip(1))
			{
				var item = new GameObject(typeof(T).Name).AddComponent<T>();
				item.transform.SetParent(parent, false);
				string[] cells = line.Split('\t');
				// Cells past the header are ignored, and fields whose cells are missing keep their
				// defaults.
				for (int i = 0; i < header.Length && i < cells.Length; i++)
				{
					Set(item, header[i].Split('.'), cells[i]);
				}
				list.Add(item);
			}
			return list.ToArray();
		}

		static void Set(object target, string[] path, string cell)
		{
			FieldInfo field = target.GetType().GetField(path[0]);
			if (path.Length > 1)
			{
				// "A.B" sets B on the object already held in field A.
				Set(field.GetValue(target), path.Skip(1).ToArray(), cell);
				return;
			}
			Type type = field.FieldType;
			object value;
			if (type == typeof(int[]))
			{
				// "1  2 3" gives {1, 2, 3}; an empty cell gives an empty array.
				value = cell.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
			}
			else if (type == typeof(List<Sprite>))
			{
				// A cell of "3" gives three new sprites.
				value = Enumerable.Range(0, int.Parse(cell)).Select(x => new Sprite()).ToList();
			}
			else if (type == typeof(TextAsset))
			{
				value = new TextAsset(File.ReadAllText(System.IO.Path.Combine(Folder, cell)));
			}
			else if (type.IsEnum)
			{
				value = Enum.Parse(type, cell);
			}
			else
			{
				// The invariant culture reads "0.5" the same on every locale.
				value = Convert.ChangeType(cell, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			field.SetValue(target, value);
		}
	}
}
