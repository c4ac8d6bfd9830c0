/*
 * Builds the game's two scenes in code for the host player. Register gives Player scene 0, a lone
 * Loading object, and scene 1, BuildEngine, and Start resets the player, registers both and loads
 * scene 0. BuildEngine creates a canvas, a disabled event system, the Engine and Lib objects, and
 * one window per MonoBehaviour field of LibUI. It then fills in the arrays and child parts those
 * windows read, shapes the shared prefabs, and loads each content table from its TSV file under
 * one Content transform.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Politics.Host
{
	/// <summary>
	/// The two scenes of the game as the Unity player would load them: 0 the loading screen, 1
	/// the engine with the content, every window and the prefabs the windows instantiate.
	/// </summary>
	public static class Scenes
	{
		public static void Register()
		{
			Player.AddScene(0, "Loading", delegate
			{
				new GameObject("Loading").AddComponent<Loading>();
			});
			Player.AddScene(1, "Engine", BuildEngine);
		}

		/// <summary>
		/// Registers the scenes and loads scene 0, as the player does at start.
		/// </summary>
		public static void Start()
		{
			Player.Reset();
			Register();
			Player.LoadScene(0);
		}

		static void BuildEngine()
		{
			var canvas = new GameObject("Canvas");
			canvas.AddComponent<Canvas>();
			var scaler = canvas.AddComponent<CanvasScaler>();
			var canvasTransform = (RectTransform)canvas.transform;
			canvasTransform.sizeDelta = new Vector2(UI.refWidth, UI.refHeight);
			var events = new GameObject("EventSystem").AddComponent<EventSystem>();
			events.enabled = false;

			var lib = new GameObject("Lib");
			var engine = new GameObject("Engine").AddComponent<Engine>();
			engine.Lib = lib.AddComponent<Lib>();
			engine.Canvas = canvas.GetComponent<Canvas>();
			engine.EventSystem = events;
			// The changelog is read straight from the content folder, so a missing file makes
			// File.ReadAllText throw and stops the scene build there.
			engine.Changelog = new TextAsset(System.IO.File.ReadAllText(System.IO.Path.Combine(Content.Folder, "Changelog.txt")));

			var ui = lib.AddComponent<LibUI>();
			engine.Lib.LibUI = ui;
			engine.Lib.LibPrefab = lib.AddComponent<LibPrefabs>();
			engine.Lib.LibSprites = lib.AddComponent<LibSprites>();
			engine.Lib.LibAudio = lib.AddComponent<LibAudio>();
			ui.Canvas = scaler;
			ui.CanvasTransform = canvasTransform;
			ui.MenuCanvas = Group("Menu", canvasTransform);
			ui.GameCanvas = Group("Game", canvasTransform);
			// Only fields whose type derives from MonoBehaviour become windows; each gets a
			// GameObject named after its field, the same name Program.Find looks up on LibUI.
			foreach (FieldInfo field in typeof(LibUI).GetFields().Where(x => typeof(MonoBehaviour).IsAssignableFrom(x.FieldType)))
			{
				var window = new GameObject(field.Name);
				// The Game window goes under GameCanvas and every other window under MenuCanvas;
				// passing false keeps local layout values rather than world position.
				window.transform.SetParent((field.Name == "Game" ? ui.GameCanvas : ui.MenuCanvas).transform, false);
				field.SetValue(ui, window.AddComponent(field.FieldType));
				// Only Main and Debug start active; every other window begins hidden until
				// navigation shows it.
				window.SetActive(field.Name == "Main" || field.Name == "Debug");
			}
			// Disabling the Debug component leaves its GameObject active while Unity skips its
			// Update until it is enabled again.
			ui.Debug.enabled = false;
			Part<UICalendar>(ui.Game);
			Part<UICalendarSimple>(ui.Game);
			Part<UIAlerts>(ui.Game);
			ui.Game.VerticalScale = new RectTransform[1];
			ui.Game.MainScale = new RectTransform[1];
			ui.Game.ShiftScale = new RectTransform[1];
			ui.Standard.DifficultyImages = new Image[3];
			ui.Standard.DifficultyValues = new Text[3];
			ui.Unlock.Features = new Text[3];
			// The year slider spans Instance.minYear to maxYear, 1900 to 2100, and every value
			// change calls RefreshSlider.
			var slider = ui.Standard.TimeSlider = Part<Slider>(ui.Standard);
			slider.minValue = Instance.minYear;
			slider.maxValue = Instance.maxYear;
			slider.onValueChanged += x => ui.Standard.RefreshSlider();
			// Unlock's formatter gets its own 600-wide vertical layout child, while its line, text
			// and image templates are the shared prefabs.
			var format = ui.Unlock.Format = Part<UIFormat>(ui.Unlock);
			format.Vertical = (RectTransform)Part<VerticalLayoutGroup>(format).transform;
			format.Vertical.sizeDelta = new Vector2(600, 0);
			format.Line = Player.Prefab<HorizontalLayoutGroup>().gameObject;
			format.Text = Player.Prefab<Text>().gameObject;
			format.Image = Player.Prefab<Image>().gameObject;

			// Calendar page prefabs get slot arrays of three, or four for poll elements; the
			// referendum's Yes and No bars are separate Part children rather than one shared
			// UIBar.
			var research = Player.Prefab<UICalendarResearch>();
			research.Researches = new UIResearchElement[3];
			research.ResearchesObject = new GameObject[3];
			research.Votes = new UIVote[3];
			var person = Player.Prefab<UICalendarPerson>();
			person.Names = new Text[3];
			person.Votes = new UIVote[3];
			var referendum = Player.Prefab<UICalendarReferendum>();
			referendum.Yes = Part<UIBar>(referendum);
			referendum.No = Part<UIBar>(referendum);
			Player.Prefab<UICalendarPoll>().Graph = Part<UIGraph>(Player.Prefab<UICalendarPoll>());
			var pollElement = Player.Prefab<UICalendarPollElement>();
			pollElement.Values = new Text[4];
			pollElement.Sprites = new Image[4];
			foreach (UIWindow window in new UIWindow[] { Player.Prefab<UIList>(), Player.Prefab<UILaw>(), Player.Prefab<UICalendarWindow>(), Player.Prefab<UIHint>(), Player.Prefab<UIMission>() })
			{
				window.Type = UIWindow._Type.Single;
			}
			// UIChair.Refresh fetches its Image with GetComponent, so the chair prefab needs one
			// on its own object; the alert element prefab gets one too.
			Player.Prefab<UIChair>().gameObject.AddComponent<Image>();
			Player.Prefab<UIAlertsElement>().gameObject.AddComponent<Image>();

			// Every content table is loaded under this one Content transform, which the engine
			// also keeps as CountryDirectory.
			Transform content = engine.CountryDirectory = new GameObject("Content").transform;
			engine.Lib.LibCountries = Content.Load<_CountryData>("countries.tsv", content);
			engine.Lib.LibLaws = Content.Load<_LawData>("laws.tsv", content);
			engine.Lib.LibAmendments = Content.Load<_AmendmentData>("amendments.tsv", content);
			engine.Lib.LibParties = Content.Load<_PartyData>("parties.tsv", content);
			engine.Lib.LibColors = Content.Load<_ColorData>("colors.tsv", content);
			engine.Lib.LibPolls = Content.Load<_PollData>("polls.tsv", content);
			engine.Lib.LibOrganizations = Content.Load<_OrganisationData>("organisations.tsv", content);
			engine.Lib.LibResearches = Content.Load<_ResearchData>("researches.tsv", content);
			engine.Lib.LibMissions = Content.Load<_MissionData>("missions.tsv", content);
			engine.Lib.LibIdeologies = Content.Load<_IdeologyData>("ideologies.tsv", content);
			engine.Lib.LibParameters = Content.Load<_ParameterData>("parameters.tsv", content);
			engine.Lib.LibHints = Content.Load<_HintData>("hints.tsv", content);
			engine.Lib.LibIcons = Content.Load<_IconData>("icons.tsv", content);
			engine.Lib.LibLanguages = Content.Load<_LanguageData>("languages.tsv", content);
		}

		/// <summary>
		/// A part that sits inside its owner, where wiring would share one prefab.
		/// </summary>
		static T Part<T>(Component owner) where T : Component
		{
			// Each call makes a fresh GameObject named after the type, so two parts of one type,
			// such as Yes and No, stay distinct objects.
			var part = new GameObject(typeof(T).Name).AddComponent<T>();
			part.transform.SetParent(owner.transform, false);
			return part;
		}

		static CanvasGroup Group(string name, Transform canvas)
		{
			var group = new GameObject(name).AddComponent<CanvasGroup>();
			group.transform.SetParent(canvas, false);
			return group;
		}
	}
}
