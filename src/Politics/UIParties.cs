namespace Politics
{
	/// <summary>
	/// The parties a standard game can start with; picking one sets it and returns.
	/// </summary>
	public class UIParties : UIList
	{
		internal void Initialize()
		{
			Clear();
			foreach (_Party party in Parties.All)
			{
				Add(party.Fullname, party.ColorData.Party);
			}
		}

		public void Pick(int index)
		{
			Settings.Data.Standard.PartyID = Parties.All[index].ID;
			Settings.Save();
			UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Standard);
		}
	}
}
