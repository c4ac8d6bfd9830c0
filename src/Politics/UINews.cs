using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// The changelog: fetched from the maker's site, else the one shipped with the game.
	/// </summary>
	public class UINews : UIWindow
	{
		public Text Text;
		internal static string Changelog;

		internal static void Search()
		{
			Changelog = Main.Engine.Changelog.text;
			Main.Engine.StartCoroutine(Fetch());
		}

		static IEnumerator Fetch()
		{
			WWW www = new WWW(Main.changeLogUrl);
			yield return www;
			if (www.text != string.Empty)
			{
				Changelog = www.text;
			}
		}

		internal override void RefreshAlways()
		{
			Text.text = Changelog;
		}

		public void Back() { UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Main); }
	}
}
