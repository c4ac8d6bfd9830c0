/*
 * Loads the strings of the language chosen in the settings. Each line is trimmed, and lines that
 * start with # or lack a dot before the first equals sign are skipped; the text before the dot
 * picks a section. System and Description lines set the public field named by the key through
 * reflection, splitting on "|" for string[] fields. Countries, Polls and Ideologies lines go into
 * dictionaries under the integer key, so a later duplicate replaces an earlier one. Load needs
 * Lib.Languages filled and rebuilds every table on each call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Politics
{
	/// <summary>
	/// The text of the chosen language. Its file holds "Section.Key=Value" lines; lists are
	/// separated by "|".
	/// </summary>
	public static class Language
	{
		internal static _LanguageData Current;
		internal static Font Bold;
		internal static _System System;
		internal static _Description Description;
		internal static Dictionary<int, string> Countries;
		internal static Dictionary<int, _Entry> Polls;
		internal static Dictionary<int, _Entry> Ideologies;

		internal static void Load()
		{
			Current = Lib.Languages[Settings.Data.Language];
			Bold = Current.Bold;
			System = new _System();
			Description = new _Description();
			Countries = new Dictionary<int, string>();
			Polls = new Dictionary<int, _Entry>();
			Ideologies = new Dictionary<int, _Entry>();
			foreach (string raw in Current.Text.text.Split('\n'))
			{
				string line = raw.Trim();
				int equals = line.IndexOf('=');
				int dot = line.IndexOf('.');
				// For "System.Back=Back" the dot is at 6 and the equals sign at 11, giving section
				// "System", key "Back" and value "Back"; "A=b.c" is skipped because its dot comes
				// after the equals sign.
				if (line.StartsWith("#") || equals < 0 || dot < 0 || dot > equals)
				{
					continue;
				}
				string section = line.Substring(0, dot);
				string key = line.Substring(dot + 1, equals - dot - 1);
				string value = line.Substring(equals + 1);
				switch (section)
				{
					case "System": Set(System, key, value); break;
					case "Description": Set(Description, key, value); break;
					// A key that is not an integer makes int.Parse throw, which ends Load partway
					// through.
					case "Countries": Countries[int.Parse(key)] = value; break;
					case "Polls": Polls[int.Parse(key)] = new _Entry(value); break;
					case "Ideologies": Ideologies[int.Parse(key)] = new _Entry(value); break;
				}
			}
		}

		static void Set(object target, string key, string value)
		{
			var field = target.GetType().GetField(key);
			if (field == null)
			{
				// A key with no matching field is logged and skipped instead of throwing.
				Log.WARNING("LANGUAGE KEY | " + key);
				return;
			}
			field.SetValue(target, field.FieldType == typeof(string[]) ? (object)value.Split('|') : value);
		}

		public class _Entry
		{
			internal string[] Elements;

			internal _Entry(string value)
			{
				Elements = value.Split('|');
			}
		}

		public class _System
		{
			public string Abolish, Age, Approve, Back, Cost, Decline, Difficulty, Fullscreen, HighQuality, Hints, Keep, Language, Law, LowPowerMode, Man, Nation, Party, Question, Referendum, Resume, Sound, Standard, Start, Time, Unlock, Vibration, Woman;
			public string NewGame, LoadGame, Settings, Statistics, Confirm, Turn, Defeat;
		}

		public class _Description
		{
			public string AverageDifficulty, BlackMoneySpent, FavouriteCountry, FavouriteIdeology, GamesPlayed, GamesWon, HighestBudget, HighestHappiness, HighestPopulation, Highscore, LongestGame, MoneySpent, MostVoters, NewPoll, TotalTurns, Unlock;
			public string Rate;
			public string[] Features, Defeats;
		}
	}
}
