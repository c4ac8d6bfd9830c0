/*
 * UI element holding an icon image and a text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	public class UIModel1 : MonoBehaviour
	{
		public Image Icon;
		public Text Text;
	}
}
