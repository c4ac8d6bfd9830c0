/*
 * Groups the plenary and the one-seat government and sets them up in order. Initialize builds both
 * with empty seats. Create skins the shared game UI with the country's parliament sprites, then
 * gives each part this parliament and its UI container before calling its Create. Load sets
 * back-references again before redrawing, because they are not serialized. Seats lists plenary
 * seats followed by the government seat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	[Serializable]
	public class _Parliament
	{
		[NonSerialized]
		internal _Country Country;
		internal _Plenary Plenary;
		internal _Government Government;

		[NonSerialized]
		internal _Element currentRoutine;

		internal List<_Person> Members
		{
			get
			{
				// One entry per seat, in Seats order, with null for each vacant seat.
				return Seats.Select(x => x.Person).ToList();
			}
		}


		internal List<_Party> Parties
		{
			get
			{
				// Only active parties holding at least one lawmaker.
				return Country.PartiesActive.FindAll(x => x.Lawmakers.Count > 0);
			}
		}

		internal List<_Seat> Seats
		{
			get
			{
				List<_Seat> seats = new List<_Seat>();
				seats.AddRange(Plenary.Seats);
				seats.AddRange(Government.Seats);
				return seats;
			}
		}

		internal void Initialize()
		{
			Plenary = new _Plenary();
			Plenary.Initialize();
			Government = new _Government();
			Government.Initialize();
		}

		internal void Create()
		{
			Instance.Game.Background.sprite = Country.Data.Parliament.Parliament;
			Instance.Game.WallRight.sprite = Country.Data.Parliament.Right;
			Instance.Game.WallLeft.sprite = Country.Data.Parliament.Left;
			Instance.Game.Top.sprite = Country.Data.Parliament.Top;
			// The second top sprite is optional; when present only its anchored x is replaced by
			// Top2Offset and its y is kept.
			if (Country.Data.Parliament.Top2 != null)
			{
				Instance.Game.Symbol.enabled = true;
				Instance.Game.Symbol.sprite = Country.Data.Parliament.Top2;
				Instance.Game.Symbol.rectTransform.anchoredPosition = new Vector2(Country.Data.Parliament.Top2Offset, Instance.Game.Symbol.rectTransform.anchoredPosition.y);
			}
			else
			{
				Instance.Game.Symbol.enabled = false;
			}
			Instance.Game.CountryValues.padding.left = (int)Country.Data.Parliament.CountryValuesOffset;
			Instance.Game.Bottom.sprite = Lib.Sprite.Bottom;

			Plenary.Parliament = this;
			Plenary.Directory = Instance.Game.PlenaryDirectory;
			Plenary.Create();

			Government.Parliament = this;
			Government.Directory = Lib.UI.Game.GovernmentDirectory;
			Government.Create();

		}

		internal void RefreshPanel()
		{
			// Seat panels are not redrawn while the game's refreshActive flag is off.
			if (!Instance.Game.refreshActive)
			{
				return;
			}
			foreach (var seat in Seats)
			{
				seat.Refresh();
			}
		}

		internal void Reset()
		{
			if (currentRoutine != null)
			{
				// Stops any routine still running before vote icons are reset.
				currentRoutine.routine_stop();
			}
			// Only plenary panels are reset; the government panel's vote icon stays hidden.
			foreach (var seat in Plenary.Seats)
			{
				seat.Panel.Vote.sprite = Instance.Country.Data.Parliament.VoteDefault;
				seat.Panel.Vote.color = Color.white;
			}
		}

		internal void Load()
		{
			// Parliament is NonSerialized on both parts, so it is set again before their Load.
			Plenary.Parliament = this;
			Plenary.Load();

			Government.Parliament = this;
			Government.Load();

		}

	}
}
