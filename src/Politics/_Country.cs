using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Politics
{
	/// <summary>
	/// A country of the world. The player's country runs on its citizens, parties and parliament;
	/// the others, the competitors, run on their AI values.
	/// </summary>
	[Serializable]
	public class _Country
	{
		internal const int Citizens = 200;
		internal const int SuffrageAge = 18;
		internal const int SeatsGroup = 1;

		internal int ID;
		internal int Points;
		internal int Population;
		internal int Happiness;
		internal int Budget;
		internal List<int> YearbookPopulation = new List<int>();
		internal _AI AI = new _AI();
		internal List<_Parameter> Parameters = new List<_Parameter>();
		internal List<_Party> Parties = new List<_Party>();
		internal List<_Person> Persons = new List<_Person>();
		internal List<_Law> Laws = new List<_Law>();
		internal List<_Ideology> Ideologies = new List<_Ideology>();
		internal List<_Research> Researches = new List<_Research>();
		internal _Calendar Calendar;
		internal _Parliament Parliament;
		internal _Relations RelationsParties = new _Relations();
		internal _Trends Trends = new _Trends();
		internal int PersonIDs = 1;

		internal _CountryData Data { get { return Lib.Countries[ID - 1]; } }
		internal List<_Country> Competitors { get { return Instance.World.Countries.FindAll(x => x != this); } }
		internal List<_Parameter> ParametersActive { get { return Parameters.FindAll(x => Lib.Parameters.First(y => y.ID == x.ID).Active); } }
		internal List<_Party> PartiesActive { get { return Parties.FindAll(x => x.Members.Count > 0); } }
		internal List<_Person> SuffrageCitizens { get { return Persons.FindAll(x => x.Age >= SuffrageAge); } }
		internal float Suffrage { get { return Persons.Count > 0 ? SuffrageCitizens.Count / (float)Persons.Count : 0; } }
		/// <summary>
		/// Citizens with suffrage whose interest in politics is at least half go to the polls.
		/// </summary>
		internal List<_Person> TurnoutElectionCitizens { get { return SuffrageCitizens.FindAll(x => x.Interest >= 50); } }
		internal float TurnoutElection { get { int s = SuffrageCitizens.Count; return s > 0 ? TurnoutElectionCitizens.Count * 100f / s : 0; } }
		internal List<_Research> ResearchesAvailable { get { return Lib.Researches.Keys.Where(x => !Researches.Any(y => y.ID == x)).Select(x => new _Research(x)).ToList(); } }
		internal IEnumerable<_PollData> Polls { get { return Lib.Polls.Where(x => Data.Polls.Contains(x.ID)); } }
		internal IEnumerable<_Amendment> Amendments { get { return Laws.SelectMany(x => x.Amendments); } }
		internal _Amendment AmendmentSeats { get { return Amendments.LastOrDefault(x => x.Data.Group == SeatsGroup) ?? new _Amendment(1); } }
		internal IEnumerable<_Law> AvailableLawsWrite { get { return Lib.Laws.Values.Where(x => !Laws.Any(y => y.Data.ID == x.ID)).Select(x => new _Law(x)); } }
		internal IEnumerable<_Law> AvailableLawsRemove { get { return Laws; } }
		/// <summary>
		/// A law in force can change to a copy that carries its next available amendment.
		/// </summary>
		internal IEnumerable<_Law> AvailableLawsChange {
			get {
				foreach (_Law law in Laws) {
					List<_Amendment> next = AvailableAmendments(law);
					if (next.Count > 0) {
						var change = new _Law(law.Data);
						change.Amendments.Add(next[0]);
						yield return change;
					}
				}
			}
		}
		/// <summary>
		/// Total income of the week: one per million inhabitants, less the laws' costs.
		/// </summary>
		internal int BudgetBalance { get { return Population / 1000000 - Laws.Sum(x => x.CostBudget); } }

		public _Country(_CountryData data)
		{
			ID = data.ID;
		}

		internal List<_Amendment> AvailableAmendments(_Law law)
		{
			return Lib.Amendments.Where(x => x.Group == law.Data.ID && !law.Amendments.Any(y => y.Data.ID == x.ID)).Select(x => new _Amendment(x.ID)).ToList();
		}

		/// <summary>
		/// The ID of the amendment in force in a group (the law with that ID), or 0.
		/// </summary>
		internal int CheckAmendment(int group)
		{
			_Amendment a = Amendments.LastOrDefault(x => x.Data.Group == group);
			return a != null ? a.Data.ID : 0;
		}

		/// <summary>
		/// Laws raising a parameter that can still be written.
		/// </summary>
		internal int AvailableLawsParameter(int parameterID)
		{
			return AvailableLawsWrite.Count(x => x.Data.Parameter == parameterID);
		}

		internal void Initialize()
		{
			Population = Data.Population;
			Happiness = Data.Happiness;
			Budget = Data.Budget;
			YearbookPopulation.Add(Population);
			foreach (_ParameterData p in Lib.Parameters)
			{
				Parameters.Add(new _Parameter(p.ID));
				AI.Parameters.Add(new List<int> { p.ID, 0 });
			}
			AI.Population = Population;
			AI.Happiness = Happiness;
			foreach (int id in Data.Laws)
			{
				Laws.Add(new _Law(Lib.Laws[id]));
			}
			foreach (int id in Data.Amendments)
			{
				var amendment = new _Amendment(id);
				Laws.Find(x => x.Data.ID == amendment.Data.Group).Amendments.Add(amendment);
			}
			foreach (_Party template in Politics.Parties.All)
			{
				Parties.Add(template.DeepClone());
			}
			if (this != Instance.Country)
			{
				return;
			}
			// Citizens: each holds an ideology; parties recruit lawmakers and activists from the
			// citizens who share theirs.
			for (int i = 0; i < Citizens; i++)
			{
				var person = new _Person(PersonIDs++, Lib.Ideologies.Random().ID);
				Persons.Add(person);
			}
			RefreshVoters();
			Calendar = new _Calendar();
			Calendar.Initialize();
			Parliament = new _Parliament();
			Parliament.Country = this;
			Parliament.Initialize();
			int seats = Parliament.Plenary.Seats.Count;
			foreach (_Party party in Parties.OrderByDescending(x => x.Voters))
			{
				int lawmakers = (int)Math.Round(seats * party.Voters / 100f);
				var recruits = Persons.FindAll(x => x.Party == null && x.Age >= SuffrageAge && x.IdeologyID == party.IdeologyID);
				for (int i = 0; i < recruits.Count && i < lawmakers + 3; i++)
				{
					party.AddMember(recruits[i], i < lawmakers ? _Person._Degree.Lawmaker : _Person._Degree.Activist);
				}
				if (party.Members.Count > 0)
				{
					party.Members[0].Leader = true;
				}
			}
			_Party first = PartiesActive.OrderByDescending(x => x.Voters).First();
			first.Leader.Degree = _Person._Degree.President;
			first.AddLawmaker();
			RefreshIdeologies();
		}

		/// <summary>
		/// The parliament is not saved with its seats' UI, so the player's chamber is built again.
		/// </summary>
		internal void Load()
		{
			if (Parliament != null)
			{
				Parliament.Country = this;
				Parliament.Create();
				Parliament.Load();
			}
		}

		/// <summary>
		/// Each citizen backs the party of its ideology, or the party it is a member of.
		/// </summary>
		internal void RefreshVoters()
		{
			int voters = SuffrageCitizens.Count;
			foreach (_Party party in Parties)
			{
				party.Voters = voters > 0 ? Supporters(party).Count * 100f / voters : 0;
			}
		}

		internal List<_Person> Supporters(_Party party)
		{
			return SuffrageCitizens.FindAll(x => x.Party != null ? x.Party == party : x.IdeologyID == party.IdeologyID);
		}

		internal void RefreshIdeologies()
		{
			Ideologies = Lib.Ideologies.OrderByDescending(x => Persons.Count(y => y.IdeologyID == x.ID)).Select(x => new _Ideology(x.ID)).ToList();
		}

		/// <summary>
		/// The budget and party money take the week's balances; population grows with happiness
		/// above 50, up to the largest int, and shrinks below; happiness follows the sign of the
		/// budget balance.
		/// </summary>
		internal IEnumerator EndWeek()
		{
			if (this != Instance.Country)
			{
				AI.Population = (int)Math.Min(int.MaxValue, AI.Population + (long)AI.Population * (AI.Happiness - 50) / 5000);
				AI.Happiness = Math.Clamp(AI.Happiness + _Random.Range(-1, 2), 0, 100);
				foreach (List<int> p in AI.Parameters)
				{
					p[1] += _Random.Range(0, 3);
				}
				yield break;
			}
			Budget += BudgetBalance;
			foreach (_Party party in Parties)
			{
				party.Money += party.MoneyBalance;
			}
			Population = (int)Math.Min(int.MaxValue, Population + (long)Population * (Happiness - 50) / 5000);
			Happiness = Math.Clamp(Happiness + (BudgetBalance >= 0 ? 1 : -1), 0, 100);
			foreach (_Parameter p in Parameters)
			{
				p.Supply += Laws.Count(x => x.Data.Parameter == p.ID);
			}
			// A few citizens a week turn to the ideology of the year.
			foreach (_Person person in Persons.FindAll(x => x.Party == null && _Random.Probability(0.005f)))
			{
				person.IdeologyID = Instance.World.mainIdeologyID;
			}
			foreach (_Person person in Persons.FindAll(x => x.Busy > 0))
			{
				person.Busy--;
			}
			RefreshVoters();
			RefreshIdeologies();
			yield return null;
		}

		/// <summary>
		/// Citizens grow a year older and the running yearbook takes the country's population.
		/// </summary>
		internal IEnumerator EndYear()
		{
			Instance.World.Yearbooks.Last().Populations[ID] = this == Instance.Country ? Population : AI.Population;
			foreach (_Person person in Persons)
			{
				person.Age++;
			}
			if (Parliament != null && Parliament.Government.President != null)
			{
				Trends.presidentSex = Parliament.Government.President.Sex;
			}
			yield return null;
		}

		internal void AddYearbook()
		{
			YearbookPopulation.Add(Population);
		}

		internal void AddYearbookAI()
		{
			YearbookPopulation.Add(AI.Population);
		}

		[Serializable]
		public class _AI
		{
			internal int Population;
			internal int Happiness;
			/// <summary>
			/// Pairs of parameter ID and supply.
			/// </summary>
			internal List<List<int>> Parameters = new List<List<int>>();
		}

		[Serializable]
		public class _Trends
		{
			internal _Person._Sex presidentSex;
		}

		/// <summary>
		/// Parties of one ideology agree fully; each step between ideology IDs costs 20.
		/// </summary>
		[Serializable]
		public class _Relations
		{
			internal int Value(_Party a, _Party b)
			{
				return a == b ? 100 : Math.Max(0, 100 - 20 * Math.Abs(a.IdeologyID - b.IdeologyID));
			}
		}
	}
}
