using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	/// <summary>
	/// The lawmakers choose one of up to three researches; the winner joins the country's.
	/// </summary>
	[System.Serializable]
	public class _VoteResearch : _VoteParliament
	{
		internal List<_Research> Researches = new List<_Research>();

		internal override int Options { get { return Researches.Count; } }
		internal override int IconID { get { return 2; } }

		/// <summary>
		/// The options are drawn when the vote's week begins, among the researches not yet held.
		/// </summary>
		internal override void Begin()
		{
			Researches = Instance.Country.ResearchesAvailable.OrderBy(x => _Random.Value.Next()).Take(3).ToList();
			base.Begin();
		}

		internal override void Win(int option)
		{
			Instance.Country.Researches.Add(Researches[option]);
		}
	}
}
