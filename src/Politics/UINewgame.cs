/*
 * The new-game menu labels its Standard and Back buttons in upper case. Standard moves forward to
 * Lib.UI.Standard, and Back returns to the main menu.
 */
using UnityEngine.UI;

namespace Politics
{
	public class UINewgame : UIWindow
	{
		public Text StandardName, BackName;

		internal override void RefreshLanguage()
		{
			StandardName.text = Language.System.Standard.ToUpper();
			BackName.text = Language.System.Back.ToUpper();
		}

		public void ButtonStandard() { UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Standard); }
		public void Back() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Main); }
	}
}
