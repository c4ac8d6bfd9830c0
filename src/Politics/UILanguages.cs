namespace Politics
{
	/// <summary>
	/// The languages of the game; picking one loads its text and returns to the settings.
	/// </summary>
	public class UILanguages : UIList
	{
		internal override void RefreshStart()
		{
			Clear();
			foreach (_LanguageData language in Lib.Languages)
			{
				Add(language.Name, null);
			}
		}

		public void Pick(int index)
		{
			Settings.Data.Language = index;
			Settings.Save();
			Language.Load();
			UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Settings);
		}
	}
}
