using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	/// <summary>
	/// A referendum slot to write, remove or change a law. In its week the citizens who go to the
	/// polls vote: for a law those whose ideology supports it, or who belong to the proposing
	/// party; to remove one, the others.
	/// </summary>
	[System.Serializable]
	public class _Referendum : _Element
	{
		internal _Law._Mode Mode;
		internal _Law Law;
		internal _Person Lawmaker;
		internal int Suffrage, Turnout, Yes, No;
		internal float YesPercentage, NoPercentage;
		internal float displayTurnout;
		internal List<float> displayVotes = new List<float> { 0, 0 };

		internal override bool Planned { get { return Law != null; } }
		internal override int IconID { get { return 1; } }
		internal bool Approved { get { return Yes > No; } }

		public _Referendum(_Law._Mode mode, _Law law, _Person lawmaker)
		{
			Mode = mode;
			Law = law;
			Lawmaker = lawmaker;
		}

		internal override void Begin()
		{
			if (!Planned)
			{
				return;
			}
			_Country country = Instance.Country;
			Suffrage = country.SuffrageCitizens.Count;
			List<_Person> voters = country.TurnoutElectionCitizens;
			Turnout = voters.Count;
			Yes = voters.Count(x => Supports(x) != (Mode == _Law._Mode.Remove));
			No = Turnout - Yes;
			YesPercentage = Turnout > 0 ? Yes * 100f / Turnout : 0;
			NoPercentage = Turnout > 0 ? No * 100f / Turnout : 0;
			routine_start(Count());
		}

		bool Supports(_Person person)
		{
			return Law.Data.Support.Contains(person.IdeologyID) || (Lawmaker != null && person.Party != null && person.Party == Lawmaker.Party);
		}

		/// <summary>
		/// The count runs up over 30 frames, then the result takes effect.
		/// </summary>
		IEnumerator Count()
		{
			for (int frame = 1; frame <= 30; frame++)
			{
				displayTurnout = Turnout * frame / 30f;
				displayVotes = new List<float> { Yes * frame / 30f, No * frame / 30f };
				RefreshPage();
				yield return null;
			}
			Apply();
			Checked = true;
			RefreshPage();
		}

		/// <summary>
		/// An approved law is written, removed or changed; a new seat amendment rebuilds the
		/// chamber.
		/// </summary>
		internal void Apply()
		{
			_Country country = Instance.Country;
			if (!Approved)
			{
				Statistics.Data.LawsRejected++;
				return;
			}
			Statistics.Data.LawsApproved++;
			int seats = country.AmendmentSeats.ID;
			switch (Mode)
			{
				case _Law._Mode.Write:
					country.Laws.Add(Law);
					break;
				case _Law._Mode.Remove:
					country.Laws.RemoveAll(x => x.ID == Law.ID);
					break;
				case _Law._Mode.Change:
					country.Laws[country.Laws.FindIndex(x => x.ID == Law.ID)] = Law;
					break;
			}
			if (country.AmendmentSeats.ID != seats)
			{
				country.Parliament.Plenary.Recreate();
				country.Parliament.Plenary.Refresh();
			}
		}
	}
}
