/*
 * A serializable person in a country: sex, an age from 14 to 79 and an interest from 0 to 99 are
 * drawn through _Random at creation, while party, degree, loyalty and a list of history IDs change
 * later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Politics
{
	[Serializable]
	public class _Person
	{
		public enum _Degree { President, Lawmaker, Activist, Citizen }
		public enum _Sex { Man, Woman }

		internal int ID;
		internal _Degree Degree = _Degree.Citizen;
		internal _Sex Sex;
		internal int Age;
		internal int IdeologyID;
		/// <summary>
		/// 0 to 99; citizens from 50 up vote.
		/// </summary>
		internal int Interest;
		internal _Party Party;
		internal int Busy;
		internal bool Leader;
		internal int nextVotePartyID;
		internal int startLawmaker;
		internal _Loyalty Loyalty = new _Loyalty();
		internal List<int> History = new List<int>();

		internal Sprite BusySprite { get { return Lib.Sprite.Exit; } }
		/// <summary>
		/// Searches every seat of the current country's parliament on each call, and gives null
		/// when the person holds no seat.
		/// </summary>
		internal _Seat Seat { get { return Instance.Country.Parliament.Seats.Find(x => x.Person == this); } }

		public _Person(int id, int ideologyID)
		{
			ID = id;
			IdeologyID = ideologyID;
			Sex = _Random.Probability(0.5f) ? _Sex.Man : _Sex.Woman;
			Age = _Random.Range(14, 80);
			Interest = _Random.Range(0, 100);
		}

		internal void AddHistory(int id)
		{
			History.Add(id);
		}

		[Serializable]
		public class _Loyalty
		{
			internal int Points;

			internal void AddPoints(int points)
			{
				Points += points;
			}
		}
	}
}
