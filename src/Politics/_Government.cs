/*
 * Manages the single president seat and the president's placement in the chamber. Initialize
 * builds a one-entry seat list, Create draws the president's frame, chair and panel under
 * Directory, and AddPresident reassigns degrees before refreshing the plenary, this seat and the
 * game view. The president is never stored here: the President property searches party members for
 * the President degree on each read, and Refresh copies that result into the seat. Parliament and
 * Directory must be set before Create, and Create must run before Refresh or Load, because those
 * use the seat's Chair and Panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	[Serializable]
	public class _Government
	{
		[NonSerialized]
		internal _Parliament Parliament;
		[NonSerialized]
		internal Transform Directory;

		/// <summary>
		/// Holds exactly one seat after Initialize; Create configures index 0 as the president
		/// seat.
		/// </summary>
		internal List<_Seat> Seats;

		internal _Person President
		{
			get
			{
				// Returns the first President-degree member, scanning parties in list order, or
				// null when no party has one.
				foreach (var party in Parliament.Country.Parties)
				{
					if (party.Members.Any(x => x.Degree == _Person._Degree.President))
					{
						return party.Members.Find(x => x.Degree == _Person._Degree.President);
					}
				}
				return null;
			}
		}

		internal _Seat SeatPresident
		{
			get
			{
				// Returns null until Create has set the seat's Type to President, since Initialize
				// leaves Type at its default, Lawmaker.
				return Seats.Find(x => x.Type == _Seat._Type.President);
			}
		}

		internal void Initialize()
		{
			Seats = new List<_Seat>();
			for (int i = 0; i < 1; i++)
			{
				Seats.Add(new _Seat());
			}
		}

		internal void Create()
		{
			var frame = new GameObject("Back");
			frame.AddComponent<Image>().sprite = Parliament.Country.Data.Parliament.PresidentBack;
			frame.transform.SetParent(Directory, false);
			frame.GetComponent<Image>().raycastTarget = false;
			// Later siblings draw over earlier ones, so this image ends up above the chair placed
			// at index 1 below, and the panel, made last sibling, draws above both.
			frame.transform.SetAsLastSibling();
			frame.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
			frame.GetComponent<RectTransform>().localPosition = new Vector3(0, -200, 0);

			frame = new GameObject("Front");
			frame.AddComponent<Image>().sprite = Parliament.Country.Data.Parliament.PresidentFront;
			frame.transform.SetParent(Directory, false);
			frame.GetComponent<Image>().raycastTarget = false;
			frame.transform.SetAsFirstSibling();
			frame.GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
			frame.GetComponent<RectTransform>().localPosition = new Vector3(0, -200, 0);

			Seats[0].Parliament = Parliament;
			Seats[0].Type = _Seat._Type.President;
			Seats[0].Chair = UnityEngine.Object.Instantiate(Instance.Game.Seat, Directory, false);
			Seats[0].Chair.Seat = Seats[0];
			Seats[0].Chair.GetComponent<RectTransform>().localPosition = new Vector3(0f, -180f, 0f);
			Seats[0].Chair.transform.SetSiblingIndex(1);

			Seats[0].Panel = UnityEngine.Object.Instantiate(Instance.Game.Panel, Directory, false);
			// The president's panel never shows a vote icon.
			Seats[0].Panel.Vote.gameObject.SetActive(false);
			Seats[0].Panel.transform.localPosition = new Vector3(0f, -222f, 0f);
			Seats[0].Panel.transform.SetParent(Directory, false);
			Seats[0].Panel.transform.SetAsLastSibling();
		}

		internal void AddPresident(_Person p)
		{
			// Reappointing the sitting president adds 2 loyalty here and 5 more below, 7 in all.
			if (President != null)
			{
				if (President == p)
				{
					p.Loyalty.AddPoints(2);
				}
				else
				{
					if (President.Party.Lawmakers.Count > 0)
					{
						// Sorting by Instance.Turn minus startLawmaker puts the most recently
						// seated lawmaker first; that lawmaker becomes an Activist and the
						// outgoing president takes the Lawmaker degree instead.
						var subst = President.Party.Lawmakers.OrderBy(x => Instance.Turn - x.startLawmaker).FirstOrDefault();
						subst.Degree = _Person._Degree.Activist;
						President.Degree = _Person._Degree.Lawmaker;
					}
					else
					{
						President.Degree = _Person._Degree.Activist;
					}
					p.AddHistory(3);
				}
			}
			// A promoted lawmaker gives up the Lawmaker degree, so the party's AddLawmaker is
			// called after the promotion.
			if (p.Degree == _Person._Degree.Lawmaker)
			{
				p.Degree = _Person._Degree.President;
				p.Party.AddLawmaker();
			}
			else
			{
				p.Degree = _Person._Degree.President;
			}
			p.Loyalty.AddPoints(5);
			// The plenary is redistributed first so the outgoing president, now a lawmaker, can
			// get a seat before the president seat is drawn.
			Parliament.Plenary.Refresh();
			this.Refresh();
			Instance.Game.Refresh();
		}


		internal void Load()
		{
			foreach (var item in Seats)
			{
				// Redraws chair and panel from stored state without reassigning anyone.
				item.Chair.Refresh();
				item.Refresh();
			}
		}

		internal void Refresh()
		{
			if (President != null)
			{
				SeatPresident.Person = President;
				President.Seat.Chair.GetComponent<Image>().enabled = true;
				President.Seat.Chair.Transform.sizeDelta = new Vector2(90f, 90f);
				// Any other Sex value keeps the chair's current sprite.
				switch (President.Sex)
				{
					case _Person._Sex.Man:
						President.Seat.Chair.GetComponent<Image>().sprite = President.Party.ColorData.Man;
						break;
					case _Person._Sex.Woman:
						President.Seat.Chair.GetComponent<Image>().sprite = President.Party.ColorData.Woman;
						break;
					default:
						break;
				}
			}
			else
			{
				SeatPresident.Person = null;
				// With no president the chair image is hidden, but the seat is still refreshed so
				// the panel markers are cleared.
				SeatPresident.Chair.GetComponent<Image>().enabled = false;
			}
			SeatPresident.Chair.Refresh();
			SeatPresident.Refresh();
		}
	}
}
