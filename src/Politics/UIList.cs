using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A window listing entries under Directory: the boxes a calendar page puts there, or rows
	/// of one icon and text.
	/// </summary>
	public class UIList : UIWindow
	{
		public Transform Directory;

		internal void Clear()
		{
			foreach (Transform row in Directory)
			{
				Destroy(row.gameObject);
			}
		}

		internal UIModel1 Add(string text, Sprite icon)
		{
			UIModel1 row = Instantiate(Lib.Prefab.Model1, Directory, false);
			row.Text.text = text;
			row.Icon.sprite = icon;
			return row;
		}
	}
}
