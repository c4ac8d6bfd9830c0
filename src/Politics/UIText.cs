using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// A window that shows one text, closed by its button.
	/// </summary>
	public class UIText : UIWindow
	{
		public Text Text;
	}
}
