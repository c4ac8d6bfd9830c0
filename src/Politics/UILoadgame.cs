/*
 * Lists every stored save as country name, turn and population with its flag, and rebuilds the
 * list on each refresh. Picking a row moves forward to the Game window; the move's callback then
 * clears the game, loads that save and shows it.
 */
using System.Linq;

namespace Politics
{
	/// <summary>
	/// The saved games, newest first; picking one loads it into the Game window.
	/// </summary>
	public class UILoadgame : UIList
	{
		internal void Initialize()
		{
			Clear();
			foreach (Instance._Data save in Instance.Saves)
			{
				var country = save.World.Countries.First(x => x.ID == save.CountryID);
				// Country IDs start at 1, so the flag comes from the entry at index ID minus 1.
				Add(Language.Countries[save.CountryID] + " | " + save.Turn + " | " + country.Population, Lib.Countries[save.CountryID - 1].Flag);
			}
		}

		internal override void RefreshAlways()
		{
			Initialize();
		}

		public void Pick(int index)
		{
			Instance._Data save = Instance.Saves[index];
			UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Game, delegate
			{
				Lib.UI.Game.Clear();
				UI.Engine.LoadGame(save.DeepClone());
				Lib.UI.Game.Show();
			});
		}

		public void Back() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Main); }
	}
}
