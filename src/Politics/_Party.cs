using System;
using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	/// <summary>
	/// A party: a template in Parties.All, and a copy of it in each country.
	/// </summary>
	[Serializable]
	public class _Party
	{
		internal int ID;
		internal string Name;
		internal string Fullname;
		internal string Acronym;
		internal int ColorID;
		internal int IdeologyID;
		/// <summary>
		/// Share of the citizens with suffrage, in percent.
		/// </summary>
		internal float Voters;
		internal int Money = 100;
		internal int Black;
		internal List<_Person> Members = new List<_Person>();
		internal List<_Alert> Alerts = new List<_Alert>();

		internal _ColorData ColorData { get { return Lib.Colors.First(x => x.ID == ColorID); } }
		internal _Person Leader { get { return Members.Find(x => x.Leader); } }
		internal List<_Person> Lawmakers { get { return Members.FindAll(x => x.Degree == _Person._Degree.Lawmaker); } }
		internal List<_Person> Activists { get { return Members.FindAll(x => x.Degree == _Person._Degree.Activist); } }
		/// <summary>
		/// Half a coin per percent of voters, less one per lawmaker.
		/// </summary>
		internal int MoneyBalance { get { return (int)(Voters / 2) - Lawmakers.Count; } }
		/// <summary>
		/// Ideologies ranked by the number of members holding them; the party's own leads a tie.
		/// </summary>
		internal List<_IdeologyData> RankIdeologies { get { return Lib.Ideologies.OrderByDescending(x => Members.Count(y => y.IdeologyID == x.ID)).ThenByDescending(x => x.ID == IdeologyID).ToList(); } }

		public _Party(_PartyData data)
		{
			ID = data.ID;
			Name = data.Name;
			Fullname = data.Fullname;
			Acronym = data.Acronym;
			ColorID = data.Color;
			IdeologyID = data.Ideology;
		}

		internal void AddMember(_Person person, _Person._Degree degree)
		{
			person.Party = this;
			person.Degree = degree;
			if (degree == _Person._Degree.Lawmaker)
			{
				person.startLawmaker = Instance.Turn;
			}
			Members.Add(person);
		}

		internal void RemoveMoney(int amount)
		{
			Money -= amount;
			Statistics.Data.MoneySpent += amount;
		}

		internal void RemoveVoters(float amount)
		{
			Voters = Math.Max(0, Voters - amount);
		}

		/// <summary>
		/// The most loyal activist becomes a lawmaker; nothing happens without activists.
		/// </summary>
		internal void AddLawmaker()
		{
			_Person activist = Activists.OrderByDescending(x => x.Loyalty.Points).FirstOrDefault();
			if (activist != null)
			{
				activist.Degree = _Person._Degree.Lawmaker;
				activist.startLawmaker = Instance.Turn;
			}
		}
	}
}
