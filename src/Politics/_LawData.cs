using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A law: Support lists the ideology IDs whose citizens vote for it; Parameter is the
	/// parameter it raises while in force.
	/// </summary>
	public class _LawData : MonoBehaviour
	{
		public int ID;
		public string Name;
		public _Law._Type Type;
		public int CostBudget;
		public int CostTurns;
		public int Parameter;
		public int[] Support;
	}
}
