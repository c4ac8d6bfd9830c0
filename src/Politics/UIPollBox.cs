/*
 * A button box that names a poll by the first language element for its ID; clicking runs the
 * owner's Action, if one is set.
 */
using System;
using UnityEngine.UI;

namespace Politics
{
	public class UIPollBox : UIElement
	{
		public Button Button;
		public Text Name;
		[NonSerialized] internal _PollData Poll;
		[NonSerialized] internal Action Action;

		internal override void RefreshStart()
		{
			Name.text = Language.Polls[Poll.ID].Elements[0];
		}

		public void Click()
		{
			Action?.Invoke();
		}
	}
}
