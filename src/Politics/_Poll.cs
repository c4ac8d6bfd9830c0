using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	/// <summary>
	/// A poll slot; once a poll type is chosen and paid, its results are computed in its week from
	/// the citizens of the country.
	/// </summary>
	[System.Serializable]
	public class _Poll : _Element
	{
		internal int ID;
		internal int Expenditure;
		internal List<List<int>> intData = new List<List<int>>();
		internal List<float> floatData = new List<float>();

		internal override bool Planned { get { return ID != 0; } }
		internal override int IconID { get { return 0; } }

		public _Poll(_PollData data)
		{
			ID = data != null ? data.ID : 0;
		}

		/// <summary>
		/// The base price of the poll type, raised by its increase for every turn.
		/// </summary>
		internal static int Price(_PollData data, int turn)
		{
			return data.Price + data.Increase * turn;
		}

		/// <summary>
		/// 1: per party, its supporters by ideology; 2: share of men; 3: party shares; 4: the laws
		/// citizens most want written; 5: the laws in force they like least; 6: average age.
		/// </summary>
		internal override void Begin()
		{
			_Country country = Instance.Country;
			List<_Person> citizens = country.SuffrageCitizens;
			intData = new List<List<int>>();
			floatData = new List<float>();
			switch (ID)
			{
				case 1:
					foreach (_Party party in country.PartiesActive)
					{
						var row = new List<int> { party.ID };
						List<_Person> supporters = country.Supporters(party);
						row.AddRange(country.Ideologies.OrderBy(x => x.ID).Select(x => supporters.Count(y => y.IdeologyID == x.ID)));
						intData.Add(row);
					}
					break;
				case 2:
					floatData.Add(country.Persons.Count(x => x.Sex == _Person._Sex.Man) * 100f / country.Persons.Count);
					break;
				case 3:
					foreach (_Party party in country.PartiesActive.OrderByDescending(x => x.Voters))
					{
						intData.Add(new List<int> { party.ID });
						floatData.Add(party.Voters);
					}
					break;
				case 4:
					foreach (_Law law in country.AvailableLawsWrite.OrderByDescending(x => Support(x, citizens)).Take(3))
					{
						intData.Add(new List<int> { law.ID });
					}
					break;
				case 5:
					foreach (_Law law in country.Laws.OrderBy(x => Support(x, citizens)).Take(3))
					{
						intData.Add(new List<int> { law.ID });
					}
					break;
				case 6:
					intData.Add(new List<int> { citizens.Count > 0 ? (int)citizens.Average(x => x.Age) : 0 });
					break;
			}
			Checked = true;
		}

		static int Support(_Law law, List<_Person> citizens)
		{
			return citizens.Count(x => law.Data.Support.Contains(x.IdeologyID));
		}
	}
}
