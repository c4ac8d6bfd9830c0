namespace Politics
{
	/// <summary>
	/// The nations a standard game can start in; picking one sets it and returns.
	/// </summary>
	public class UICountries : UIList
	{
		internal void Initialize()
		{
			Clear();
			foreach (_CountryData country in Lib.Countries)
			{
				Add(Language.Countries[country.ID], country.Flag);
			}
		}

		public void Pick(int index)
		{
			Settings.Data.Standard.CountryID = Lib.Countries[index].ID;
			Settings.Save();
			UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Standard);
		}
	}
}
