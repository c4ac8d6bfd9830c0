/*
 * Shows the rate text; rating calls Main.OpenFull and then, like Back, returns to the Game window.
 */
using UnityEngine.UI;

namespace Politics
{
	public class UIRate : UIWindow
	{
		public Text Text;

		internal override void RefreshLanguage()
		{
			Text.text = Language.Description.Rate;
		}

		public void ButtonRate()
		{
			Main.OpenFull();
			Back();
		}

		public void Back() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Game); }
	}
}
