/*
 * Refills the list with one row per mission, showing its text and the sprite found by its ID.
 */
namespace Politics
{
	public class UIMissions : UIList
	{
		internal void Initialize()
		{
			Clear();
			foreach (_MissionData mission in Lib.Missions.Values)
			{
				Add(mission.Text, UI.Sprite(2, mission.ID));
			}
		}
	}
}
