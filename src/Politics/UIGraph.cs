/*
 * Two-part percentage graph: Set takes the background share and fills the overground with the
 * rest. For example, 37.5 shows 37.5% and 62.5% with a fill of 0.625.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	public class UIGraph : MonoBehaviour
	{
		public Image Background;
		public Image Overground;
		public Text BackgroundName;
		public Text OvergroundName;
		public Text BackgroundValue;
		public Text OvergroundValue;

		internal void Set(float backgroundValue)
		{
			BackgroundValue.text = backgroundValue.ToString("F1") + "%";
			OvergroundValue.text = (100 - backgroundValue).ToString("F1") + "%";
			Overground.fillAmount = (100 - backgroundValue) * 0.01f;
		}
	}
}
