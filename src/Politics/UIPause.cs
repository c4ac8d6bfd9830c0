namespace Politics
{
	/// <summary>
	/// The pause menu of a running game.
	/// </summary>
	public class UIPause : UIWindow
	{
		public void ButtonResume() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Game); }
		public void ButtonMenu() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Main); }
	}
}
