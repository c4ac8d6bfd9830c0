using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	/// <summary>
	/// The lawmakers elect the president among the leaders of the parties in parliament, at most
	/// three, the largest first. A lawmaker backs his own party's leader, else the one whose party
	/// stands closest to his.
	/// </summary>
	[System.Serializable]
	public class _Election : _VoteParliament
	{
		internal List<_Person> Candidates = new List<_Person>();

		internal override int Options { get { return Candidates.Count; } }
		internal override int IconID { get { return 3; } }

		internal override void Begin()
		{
			Candidates = Instance.Country.Parliament.Parties.OrderByDescending(x => x.Voters).Select(x => x.Leader).Where(x => x != null).Take(3).ToList();
			base.Begin();
		}

		internal override int Choice(_Person lawmaker)
		{
			int own = Candidates.FindIndex(x => x.Party == lawmaker.Party);
			if (own >= 0)
			{
				return own;
			}
			_Country country = Instance.Country;
			return Candidates.IndexOf(Candidates.OrderByDescending(x => country.RelationsParties.Value(lawmaker.Party, x.Party)).First());
		}

		internal override void Win(int option)
		{
			Instance.Country.Parliament.Government.AddPresident(Candidates[option]);
		}
	}
}
