/*
 * Bar element whose length comes from the layout's preferred width.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	public class UIBar : MonoBehaviour
	{
		public Image Image;
		public LayoutElement Layout;
		public Text Value;
		public Text Percentage;

		internal void Set(float width)
		{
			Layout.preferredWidth = width;
		}
	}
}
