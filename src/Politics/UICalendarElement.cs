using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// A week cell of the strip: its number and its event's icon; a click opens the week.
	/// </summary>
	public class UICalendarElement : MonoBehaviour
	{
		public LayoutElement Layout;
		public Text Number;
		public Image Icon;
		public UICalendar Calendar;
		[System.NonSerialized] internal _Week Week;

		internal void Size(float size)
		{
			Layout.preferredWidth = size;
			Layout.preferredHeight = size;
		}

		internal void Initialize()
		{
			Number.text = Week.ID.ToString();
			Icon.enabled = Week.Element != null;
			if (Week.Element != null)
			{
				Icon.sprite = Week.Element.Icon.Sprite;
			}
		}

		internal void Refresh()
		{
			Initialize();
		}

		public void Click()
		{
			Calendar.Open(Week);
		}
	}
}
