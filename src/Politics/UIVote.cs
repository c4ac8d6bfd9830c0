/*
 * Vote control made of a button, icon and count label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	public class UIVote : MonoBehaviour
	{
		public Button Button;
		public Image Icon;
		public Text Count;
	}
}
