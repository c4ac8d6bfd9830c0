/*
 * Lays out and fills the plenary chamber. The seat count and grid shape both come from the
 * country's seat amendment ID. Initialize creates SeatNumber empty seats. Create builds one row
 * object per grid row and then assigns seats column by column, so a seat's index is column times
 * rows plus row; _Seat's neighbour lookups depend on that numbering. Refresh clears every seat and
 * reseats all lawmakers party by party in ideology-rank order, while HardRefresh only places
 * unseated lawmakers into vacant seats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	[Serializable]
	public class _Plenary
	{
		[NonSerialized]
		internal _Parliament Parliament;
		[NonSerialized]
		internal Transform Directory;

		[NonSerialized]
		internal List<GameObject> Rows;

		internal List<_Seat> Seats;

		internal int Columns
		{
			get
			{
				// Integer division of the seat count by built rows, for example 35 / 5 = 7; Rows
				// is null until Create runs.
				return SeatNumber / Rows.Count;
			}
		}

		internal int SeatNumber
		{
			get
			{
				// Unknown IDs fall back to 28, matching the fallback case in Create, and every
				// case equals rows times columns there: 4×7=28, 5×7=35, 5×8=40, 4×6=24, 6×5=30.
				switch (Instance.Country.AmendmentSeats.Data.ID)
				{
					case 1:
					default:
						return 28;
					case 2:
						return 35;
					case 3:
						return 40;
					case 4:
						return 24;
					case 14:
						return 30;
				}
			}
		}

		internal float Threshold
		{
			get
			{
				// Maps the result of CheckAmendment(77): 21 through 26 give 3 to 8, 27 gives 10,
				// and any other result gives 0.
				switch (Parliament.Country.CheckAmendment(77))
				{
					case 21:
						return 3f;
					case 22:
						return 4f;
					case 23:
						return 5f;
					case 24:
						return 6f;
					case 25:
						return 7f;
					case 26:
						return 8f;
					case 27:
						return 10f;
					default:
						return 0f;
				}
			}
		}


		internal List<_Person> Lawmakers
		{
			get
			{
				// Concatenates lawmakers in party order; the list is rebuilt on every read.
				List<_Person> lawmakers = new List<_Person>();
				foreach (var party in Parliament.Country.Parties)
				{
					lawmakers.AddRange(party.Lawmakers);
				}
				return lawmakers;
			}
		}

		internal List<_Person> Present
		{
			get
			{
				// Present and Absent split Lawmakers on Busy, with 0 meaning present.
				return Lawmakers.FindAll(x => x.Busy == 0);
			}
		}

		internal List<_Person> Absent
		{
			get
			{
				return Lawmakers.FindAll(x => x.Busy > 0);
			}
		}

		internal List<_Seat> Vacant
		{
			get
			{
				return Seats.FindAll(x => x.Person == null);
			}
		}

		internal void Initialize()
		{
			Seats = new List<_Seat>();
			// SeatNumber is read only here, so a later amendment change needs Recreate to resize
			// Seats.
			for (int i = 0; i < SeatNumber; i++)
			{
				Seats.Add(new _Seat());
			}
		}

		internal void Create()
		{
			_Data d = new _Data();

			Rows = new List<GameObject>();

			switch (Parliament.Country.AmendmentSeats.Data.ID)
			{
				case 1:
				default:
					d.rows = 4;
					d.rowDistance = 100f;
					d.rowOffset = 40f;
					d.rowSize = 600;
					d.columns = 7;
					d.columnsOffset = -260f;
					d.columnsDistance = 86.5f;
					d.lawmakerSize = 1.05f;
					break;
				case 2:
					d.rows = 5;
					d.rowDistance = 92f;
					d.rowOffset = 25f;
					d.rowSize = 600;
					d.columns = 7;
					d.columnsOffset = -260f;
					d.columnsDistance = 86.5f;
					d.lawmakerSize = 1f;
					break;
				case 3:
					d.rows = 5;
					d.rowDistance = 92f;
					d.rowOffset = 25f;
					d.rowSize = 600;
					d.columns = 8;
					d.columnsOffset = -260f;
					d.columnsDistance = 74f;
					d.lawmakerSize = 1f;
					break;
				case 4:
					d.rows = 4;
					d.rowDistance = 100f;
					d.rowOffset = 40f;
					d.rowSize = 600;
					d.columns = 6;
					d.columnsOffset = -260f;
					d.columnsDistance = 104f;
					d.lawmakerSize = 1.2f;
					break;
				case 14:
					d.rows = 6;
					d.rowDistance = 85f;
					d.rowOffset = 0f;
					d.rowSize = 550;
					d.columns = 5;
					d.columnsOffset = -220f;
					d.columnsDistance = 110f;
					d.lawmakerSize = 1.05f;
					break;
			}

			for (int i = 0; i < d.rows; i++)
			{
				GameObject Row = new GameObject("Row " + i);
				Row.transform.SetParent(Directory, false);
				// Each new row becomes the first sibling, so row 0 ends up last and draws over the
				// higher rows; the Rows list keeps creation order.
				Row.transform.SetAsFirstSibling();
				Rows.Add(Row);

				var Front = new GameObject("Front");
				Front.AddComponent<Image>().sprite = Parliament.Country.Data.Parliament.Back;
				Front.GetComponent<Image>().raycastTarget = false;
				Front.GetComponent<RectTransform>().sizeDelta = new Vector2(d.rowSize, 64);
				// For layout 1, row 2's front strip sits at y = 40 + 2×100 = 240, and the back
				// strip 40 above it.
				Front.transform.localPosition = new Vector3(0, d.rowOffset + i * d.rowDistance, 0);
				Front.transform.SetParent(Rows[i].transform, false);
				Front.transform.SetAsLastSibling();

				var Back = new GameObject("Back");
				Back.AddComponent<Image>().sprite = Parliament.Country.Data.Parliament.Front;
				Back.GetComponent<Image>().raycastTarget = false;
				Back.GetComponent<RectTransform>().sizeDelta = new Vector2(d.rowSize + 20, 64);
				Back.transform.localPosition = new Vector3(0, d.rowOffset + 40 + i * d.rowDistance, 0);
				Back.transform.SetParent(Rows[i].transform, false);
				Back.transform.SetAsFirstSibling();
			}


			// Seats fill column-major: with layout 1's 4 rows, seat 5 is column 1, row 1, with its
			// chair at x = -260 + 86.5 = -173.5 and y = 40 + 50 + 100 = 190, and its panel at y =
			// 152.
			int id = 0;
			for (int j = 0; j < d.columns; j++)
			{
				for (int i = 0; i < d.rows; i++)
				{
					Seats[id].ID = id;

					Seats[id].Parliament = Parliament;
					Seats[id].Type = _Seat._Type.Lawmaker;
					Seats[id].Chair = UnityEngine.Object.Instantiate(Instance.Game.Seat, Rows[i].transform, false);
					Seats[id].Chair.Seat = Seats[id];
					Seats[id].Chair.transform.localPosition = new Vector3(d.columnsOffset + j * d.columnsDistance, d.rowOffset + 50 + d.rowDistance * i, 0);
					Seats[id].Chair.transform.localScale = new Vector2(d.lawmakerSize, d.lawmakerSize);
					// Index 1 places the chair between the two strip images, after the one made
					// first sibling.
					Seats[id].Chair.transform.SetSiblingIndex(1);


					Seats[id].Panel = UnityEngine.Object.Instantiate(Instance.Game.Panel, Rows[i].transform, false);
					Seats[id].Panel.transform.localPosition = new Vector3(d.columnsOffset + j * d.columnsDistance, d.rowOffset + 12 + d.rowDistance * i, 0);
					Seats[id].Panel.transform.SetParent(Rows[i].transform, false);
					Seats[id].Panel.transform.SetAsLastSibling();
					id++;
				}
			}

		}
		internal void Recreate()
		{
			// The fresh seats are all empty, so earlier assignments are dropped and nothing here
			// reseats lawmakers.
			Seats = new List<_Seat>();
			for (int i = 0; i < SeatNumber; i++)
			{
				Seats.Add(new _Seat());
			}
			foreach (var row in Rows)
			{
				// Destroy removes old rows at the end of the frame; Create then replaces Rows with
				// a new list.
				UnityEngine.Object.Destroy(row);
			}
			Create();
		}

		internal void Refresh()
		{
			foreach (var seat in Seats)
			{
				seat.Person = null;
			}

			// Parties are sorted by their first two ideology rank IDs, both descending, and seats
			// fill in index order, so the first party takes the leftmost columns. Each party needs
			// at least two ranked ideologies.
			foreach (var party in Parliament.Country.Parties.OrderByDescending(a => a.RankIdeologies[0].ID).ThenByDescending(a => a.RankIdeologies[1].ID))
			{
				int count = party.Lawmakers.Count;
				for (int i = 0; i < count; i++)
				{
					if (Seats.Exists(a => a.Person == null))
					{
						var seat = Seats.Find(a => a.Person == null);
						seat.Person = party.Lawmakers[i];
						seat.Chair.Refresh();
					}
					else
					{
						// Once every seat is filled, remaining lawmakers stay unseated; each later
						// party also stops on its first lawmaker.
						break;
					}
				}
			}
			// Panels are redrawn in one pass, and only while refreshing is enabled.
			Parliament.RefreshPanel();
		}

		internal void Load()
		{
			foreach (var seat in Seats)
			{
				seat.Chair.Refresh();
				seat.Refresh();
			}
		}

		/// <summary>
		/// Same filling as Refresh but without clearing first, so it only fills seats that are
		/// already vacant, with lawmakers who hold no seat yet.
		/// </summary>
		internal void HardRefresh()
		{
			foreach (var party in Parliament.Country.Parties.OrderByDescending(a => a.RankIdeologies[0].ID).ThenByDescending(a => a.RankIdeologies[1].ID))
			{
				int count = party.Lawmakers.Count;
				for (int i = 0; i < count; i++)
				{
					if (Seats.Exists(a => a.Person == party.Lawmakers[i]))
					{
						continue;
					}
					if (Seats.Exists(a => a.Person == null))
					{
						var seat = Seats.Find(a => a.Person == null);
						seat.Person = party.Lawmakers[i];
						seat.Chair.Refresh();
					}
					else
					{
						// With no vacant seat left, each later party's loop also ends at its first
						// unseated lawmaker.
						break;
					}
				}
			}
			Parliament.RefreshPanel();
		}

		internal void SoftRefresh()
		{
			foreach (var seat in Seats)
			{

			}
		}

		internal void Empty()
		{
			// Clears all seats and demotes every lawmaker to Activist without redrawing anything.
			foreach (var seat in Seats)
			{
				seat.Person = null;
			}
			foreach (var party in Parliament.Country.Parties)
			{
				foreach (var lawmaker in party.Lawmakers)
				{
					lawmaker.Degree = _Person._Degree.Activist;
				}
			}
		}

		/// <summary>
		/// Grid parameters for one seat layout, filled by Create's switch.
		/// </summary>
		public class _Data
		{
			internal int rows;
			internal float rowDistance;
			internal float rowOffset;
			internal int rowSize;
			internal int columns;
			internal float columnsOffset;
			internal float columnsDistance;
			internal float lawmakerSize;

		}
	}
}
