using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A party template: names, colour and the ideology it stands for.
	/// </summary>
	public class _PartyData : MonoBehaviour
	{
		public int ID;
		public string Name;
		public string Fullname;
		public string Acronym;
		public int Color;
		public int Ideology;
	}
}
