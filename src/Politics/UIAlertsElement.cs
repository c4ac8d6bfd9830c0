using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// An alert icon; a click opens its hint or mission and takes it from the strip.
	/// </summary>
	public class UIAlertsElement : MonoBehaviour
	{
		public Button Button;
		public Image Icon;
		[System.NonSerialized] internal _Alert Alert;

		internal void Initialize(_Alert a)
		{
			Alert = a;
			Icon.sprite = a.Type == _Alert._Type.Hint ? Lib.Sprite.Hint : UI.Sprite(2, a.ID);
		}

		public void Click()
		{
			UIText window = Instantiate(Alert.Type == _Alert._Type.Hint ? (UIText)Lib.Prefab.Hint : Lib.Prefab.Mission, Instance.Game.Transform, false);
			window.Text.text = Alert.Type == _Alert._Type.Hint ? Lib.Hints.First(x => x.ID == Alert.ID).Text : Lib.Missions[Alert.ID].Text;
			Instance.Game.Windows.Add(window);
			window.Open(Instance.Game);
			Instance.Game.Alerts.Remove(Alert);
		}
	}
}
