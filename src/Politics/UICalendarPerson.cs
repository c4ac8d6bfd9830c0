/*
 * Presidential-election page of a calendar window. Initialize stores the election, places the
 * window and shows a name for each candidate that fits the Names slots, with a vote counter beside
 * it except on page 3. Refresh copies the election's displayValues into the counters. Vote starts
 * the lawmakers' vote for a candidate, but only on page 2 and only for an existing candidate
 * index.
 */
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// Calendar page of the presidential election: the candidates and, from the vote on, the
	/// lawmakers' counts.
	/// </summary>
	public class UICalendarPerson : UICalendarPage
	{
		[System.NonSerialized] public _Election Element;
		public Text[] Names;
		public UIVote[] Votes;

		internal void Initialize(_Election element)
		{
			Element = element;
			Window.SetPosition(-470);
			for (int i = 0; i < Names.Length; i++)
			{
				bool shown = i < Element.Candidates.Count;
				Names[i].gameObject.SetActive(shown);
				Votes[i].gameObject.SetActive(shown && ID != 3);
				if (shown)
				{
					Names[i].text = Element.Candidates[i].Party.Acronym + " " + Element.Candidates[i].ID;
					Votes[i].Icon.sprite = Element.Candidates[i].Party.ColorData.Party;
				}
			}
			Refresh();
		}

		internal override void Refresh()
		{
			for (int i = 0; i < Element.displayValues.Count; i++)
			{
				Votes[i].Count.text = Element.displayValues[i].ToString();
			}
		}

		public override void Vote(int n)
		{
			if (ID == 2 && n < Element.Candidates.Count)
			{
				Element.vote_begin(n);
			}
		}
	}
}
