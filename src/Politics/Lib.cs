/*
 * Holds the game's shared assets and data tables in static fields. The instance fields are set on
 * this component in the Unity inspector, and Load copies them into the matching statics so other
 * code can reach them without a scene reference. Until Load runs, every static here is null. Laws,
 * Missions and Researches become dictionaries keyed by each entry's ID. The other tables stay as
 * the same array objects rather than copies.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Politics
{
	public class Lib : MonoBehaviour
	{
		public static LibSprites Sprite;
		public static LibAudio Audio;
		public static LibPrefabs Prefab;
		public static LibUI UI;
		public static _CountryData[] Countries;
		public static Dictionary<int, _LawData> Laws;
		public static _AmendmentData[] Amendments;
		public static _EventData[] Events;
		public static _PartyData[] Parties;
		public static _MediaData[] Media;
		public static _PollData[] Polls;
		public static _OrganisationData[] Organizations;
		public static Dictionary<int, _ResearchData> Researches;
		public static _BankData[] Banks;
		public static Dictionary<int, _MissionData> Missions;
		public static _IdeologyData[] Ideologies;
		public static _ParameterData[] Parameters;
		public static _ColorData[] Colors;
		public static _HintData[] Hints;
		public static _TutorialData[] Tutorials;
		public static _IconData[] Icons;
		public static _LanguageData[] Languages;

		public LibSprites LibSprites;
		public LibAudio LibAudio;
		public LibPrefabs LibPrefab;
		public LibUI LibUI;
		public _CountryData[] LibCountries;
		public _LawData[] LibLaws;
		public _AmendmentData[] LibAmendments;
		public _EventData[] LibEvents;
		public _PartyData[] LibParties;
		public _MediaData[] LibMedia;
		public _PollData[] LibPolls;
		public _OrganisationData[] LibOrganizations;
		public _ResearchData[] LibResearches;
		public _BankData[] LibBanks;
		public _MissionData[] LibMissions;
		public _IdeologyData[] LibIdeologies;
		public _ParameterData[] LibParameters;
		public _ColorData[] LibColors;
		public _HintData[] LibHints;
		public _TutorialData[] LibTutorials;
		public _IconData[] LibIcons;
		public _LanguageData[] LibLanguages;

		internal void Load()
		{
			Sprite = LibSprites;
			Audio = LibAudio;
			Prefab = LibPrefab;
			UI = LibUI;
			Countries = LibCountries;
			Amendments = LibAmendments;
			Events = LibEvents;
			Parties = LibParties;
			Media = LibMedia;
			Polls = LibPolls;
			Organizations = LibOrganizations;
			Banks = LibBanks;
			Ideologies = LibIdeologies;
			Parameters = LibParameters;
			Colors = LibColors; 
			Hints = LibHints;
			Tutorials = LibTutorials;
			Icons = LibIcons;
			Languages = LibLanguages;
			// ToDictionary throws ArgumentException when two entries share an ID, and
			// ArgumentNullException when the array is unset. Either one stops Load after the
			// earlier statics have already been assigned.
			Laws = LibLaws.ToDictionary(x => x.ID);
			Missions = LibMissions.ToDictionary(x => x.ID);
			Researches = LibResearches.ToDictionary(x => x.ID);
		}
	}
}
