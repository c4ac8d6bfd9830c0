/*
 * The main menu takes the place of the current navigation window and opens when the scene starts.
 * It shows its button labels upper-cased in the loaded language, and each button moves forward to
 * its own window.
 */
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// The main menu; the first window of the game scene.
	/// </summary>
	public class UIMain : UIWindow
	{
		public Text NewgameName, LoadgameName, SettingsName, StatisticsName, UnlockName;

		void Start()
		{
			// The menu is set as current before it opens, so navigation begins from it.
			UI.Navigation.Current = this;
			Open(null);
		}

		internal override void RefreshLanguage()
		{
			// Labels are upper-cased here, whatever case the language text uses.
			NewgameName.text = Language.System.NewGame.ToUpper();
			LoadgameName.text = Language.System.LoadGame.ToUpper();
			SettingsName.text = Language.System.Settings.ToUpper();
			StatisticsName.text = Language.System.Statistics.ToUpper();
			UnlockName.text = Language.System.Unlock.ToUpper();
		}

		public void ButtonNewgame() { UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Newgame); }
		public void ButtonLoadgame() { UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Loadgame); }
		public void ButtonSettings() { UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Settings); }
		public void ButtonStatistics() { UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Statistics); }
		public void ButtonUnlock() { UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Unlock); }
		/// <summary>
		/// News has no label set here but moves forward like the other buttons.
		/// </summary>
		public void ButtonNews() { UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.News); }
	}
}
