/*
 * UI element holding an image, name, value and icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	public class UIModel2 : MonoBehaviour
	{
		public Image Image;
		public Text Name;
		public Text Value;
		public Image Icon;
	}
}
