using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A vote of the seated lawmakers among a few options; the player's party follows the
	/// player's choice. Seat by seat the vote icons take the option's colour and the counts rise.
	/// </summary>
	[System.Serializable]
	public abstract class _VoteParliament : _Element
	{
		internal List<_Option> Data = new List<_Option>();
		internal List<int> displayValues = new List<int>();

		internal abstract int Options { get; }

		internal static Color OptionColor(int i)
		{
			switch (i)
			{
				case 0: return Color.green;
				case 1: return Color.Lerp(Color.white, Color.blue, 0.7f);
				default: return Color.Lerp(Color.white, Color.red, 0.7f);
			}
		}

		internal override void Begin()
		{
			if (Options == 0)
			{
				Checked = true;
			}
		}

		internal void vote_begin(int option)
		{
			if (Checked || Data.Count > 0)
			{
				return;
			}
			for (int i = 0; i < Options; i++)
			{
				Data.Add(new _Option());
				displayValues.Add(0);
			}
			Instance.Country.Parliament.Reset();
			routine_start(Vote(option));
		}

		/// <summary>
		/// The choice of a lawmaker outside the player's party.
		/// </summary>
		internal virtual int Choice(_Person lawmaker)
		{
			return _Random.Range(0, Options);
		}

		internal abstract void Win(int option);

		IEnumerator Vote(int option)
		{
			_Parliament parliament = Instance.Country.Parliament;
			foreach (_Seat seat in parliament.Plenary.Seats.FindAll(x => x.Person != null))
			{
				int choice = seat.Person.Party == Instance.Party ? option : Choice(seat.Person);
				Data[choice].Lawmakers.Add(seat.Person);
				displayValues[choice]++;
				seat.Panel.Vote.sprite = Instance.Country.Data.Parliament.Vote;
				seat.Panel.Vote.color = OptionColor(choice);
				RefreshPage();
				yield return null;
			}
			// Ties go to the first option.
			int most = displayValues.Max();
			Win(displayValues.IndexOf(most));
			Checked = true;
			RefreshPage();
		}

		[System.Serializable]
		public class _Option
		{
			internal List<_Person> Lawmakers = new List<_Person>();
		}
	}
}
