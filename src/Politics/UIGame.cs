using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// The game screen: the chamber, the country's values, the week strip, the alerts and the
	/// turn button.
	/// </summary>
	public class UIGame : UIWindow
	{
		/// <summary>
		/// Typed names that start the maker's tools: the debug overlay, auto play, the benchmark
		/// and a screenshot.
		/// </summary>
		internal static Dictionary<string, Action> Keys = new Dictionary<string, Action>() {
			{ "debug", () => Lib.UI.Debug.Switch() },
			{ "auto", () => Lib.UI.Debug.SwitchAuto(UIDebug._AutoType.Logic) },
			{ "benchmark", () => Lib.UI.Debug.SwitchAuto(UIDebug._AutoType.Benchmark) },
			{ "screenshot", Engine.Screenshot },
		};

		public UICalendar Calendar;
		public UIAlerts Alerts;
		public Image TurnImage, Background, WallRight, WallLeft, Top, Symbol, Bottom;
		public HorizontalLayoutGroup CountryValues;
		public Transform PlenaryDirectory, GovernmentDirectory;
		public UIChair Seat;
		public UIPanel Panel;
		public RectTransform[] VerticalScale, MainScale, ShiftScale;
		public Text TurnName, DateValue, PopulationValue, HappinessValue, BudgetValue, MoneyValue, VotersValue, PointsValue;
		[NonSerialized] internal bool refreshActive = true;
		[NonSerialized] private string typed = string.Empty;

		/// <summary>
		/// A new game: the player's chamber is built and filled, then the screen is drawn.
		/// </summary>
		internal void Initialize()
		{
			Clear();
			_Parliament parliament = Instance.Country.Parliament;
			parliament.Create();
			parliament.Plenary.Refresh();
			parliament.Government.Refresh();
			Show();
		}

		/// <summary>
		/// Removes the calendar window and the chamber of an earlier game.
		/// </summary>
		internal void Clear()
		{
			if (Calendar.currentWindow)
			{
				Calendar.currentWindow.Close();
			}
			foreach (Transform child in PlenaryDirectory)
			{
				Destroy(child.gameObject);
			}
			foreach (Transform child in GovernmentDirectory)
			{
				Destroy(child.gameObject);
			}
		}

		internal void Show()
		{
			Calendar.SelectedYear = Instance.Country.Calendar.Year;
			Calendar.Simple.Initialize();
			Alerts.Initialize();
			Refresh();
			RefreshTurn();
		}

		internal void Refresh()
		{
			if (!refreshActive)
			{
				return;
			}
			_Country country = Instance.Country;
			DateValue.text = (Instance.Data.startYear + Instance.Year - 1) + " | " + Instance.Week;
			PopulationValue.text = country.Population.ToString();
			HappinessValue.text = country.Happiness + "%";
			BudgetValue.text = country.Budget + " (" + country.BudgetBalance + ")";
			MoneyValue.text = Instance.Party.Money + " (" + Instance.Party.MoneyBalance + ")";
			VotersValue.text = Instance.Party.Voters.ToString("F1") + "%";
			PointsValue.text = country.Points.ToString();
		}

		/// <summary>
		/// With a page to confirm, the turn button confirms it, greyed while its requirements
		/// fail.
		/// </summary>
		internal void RefreshTurn()
		{
			if (Calendar.SelectedConfirm != null)
			{
				TurnName.text = Language.System.Confirm.ToUpper();
				TurnImage.color = Calendar.SelectedRequirements() ? Color.white : UI.DisabledColor;
			}
			else
			{
				TurnName.text = Language.System.Turn.ToUpper();
				TurnImage.color = Instance.RTurn == null ? Color.white : UI.DisabledColor;
			}
		}

		public void Turn()
		{
			Instance.World.End();
		}

		public void ButtonClearAlerts()
		{
			Alerts.RemoveAll();
		}

		public void ButtonPause()
		{
			UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Pause);
		}

		public void ButtonUnlock()
		{
			UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Unlock);
		}

		private void Update()
		{
			typed += Input.inputString;
			foreach (var key in Keys)
			{
				if (typed.EndsWith(key.Key))
				{
					typed = string.Empty;
					key.Value();
					break;
				}
			}
		}
	}
}
