using System.Linq;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// The end of a game: defeat and its reasons. Continue plays on; Menu leaves.
	/// </summary>
	public class UIEnd : UIWindow
	{
		public Text Title, Reasons;

		internal override void RefreshAlways()
		{
			Title.text = Language.System.Defeat.ToUpper();
			Reasons.text = string.Join("\n", Instance.Data.completeReasons.Distinct().Select(x => Language.Description.Defeats[x - 1]));
		}

		public void ButtonContinue()
		{
			Instance.Data.completeContinue = true;
			UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Game);
		}

		public void ButtonMenu() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Main); }
	}
}
