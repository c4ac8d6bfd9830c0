/*
 * A button box that shows a law's name and, when clicked, runs the Action its owner set; with no
 * Action set, a click does nothing.
 */
using System;
using UnityEngine.UI;

namespace Politics
{
	public class UILawBox : UIElement
	{
		public Button Button;
		public Text Name;
		[NonSerialized] internal _Law Law;
		[NonSerialized] internal Action Action;

		internal override void RefreshStart()
		{
			Name.text = Law.Data.Name;
		}

		public void Click()
		{
			Action?.Invoke();
		}
	}
}
