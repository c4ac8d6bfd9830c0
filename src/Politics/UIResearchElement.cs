using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// A research: its name and picture; Mode 1 is the calendar's vote option.
	/// </summary>
	public class UIResearchElement : UIElement
	{
		public Text Name;
		public Image Icon;
		[System.NonSerialized] internal _Research Research;
		[System.NonSerialized] internal int Mode;

		internal override void RefreshStart()
		{
			Name.text = Research.Data.Name;
			Icon.sprite = Research.Data.Sprite;
		}
	}
}
