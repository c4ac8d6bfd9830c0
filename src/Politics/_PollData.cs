using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A poll type: its base price, raised by Increase per turn.
	/// </summary>
	public class _PollData : MonoBehaviour
	{
		public int ID;
		public int Price;
		public int Increase;
	}
}
