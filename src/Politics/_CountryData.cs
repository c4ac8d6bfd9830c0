using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A country of the content: its start values, the laws and amendments in force at the start,
	/// and the poll types it offers.
	/// </summary>
	public class _CountryData : MonoBehaviour
	{
		public int ID;
		public Sprite Flag;
		public Sprite Territory;
		public _ParliamentData Parliament;
		public int Population;
		public int Happiness;
		public int Budget;
		public int[] Laws;
		public int[] Amendments;
		public int[] Polls;
	}
}
