using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// The markers under a seat: absent, party leader, bought vote, and the vote icon.
	/// </summary>
	public class UIPanel : MonoBehaviour
	{
		public Image Busy;
		public GameObject Leader;
		public GameObject Buy;
		public Image Vote;
	}
}
