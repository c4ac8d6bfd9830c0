using UnityEngine;

namespace Politics
{
	/// <summary>
	/// An amendment of the law whose ID is its Group; a law holds at most one of a group in force.
	/// </summary>
	public class _AmendmentData : MonoBehaviour
	{
		public int ID;
		public int Group;
	}
}
