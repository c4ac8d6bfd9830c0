using System;
using System.Linq;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// A law with its costs and amendments; Confirm hands it to the page that asked.
	/// </summary>
	public class UILaw : UIWindow
	{
		public Text Name, Cost, Amendments;
		[NonSerialized] internal _Law Law;
		[NonSerialized] internal Action ConfirmAction;

		internal override void RefreshAlways()
		{
			Name.text = Law.Data.Name;
			Cost.text = Law.CostBudget + " | " + Law.CostTurns;
			Amendments.text = string.Join(" ", Law.Amendments.Select(x => x.ID));
		}

		public void Confirm()
		{
			ConfirmAction();
		}
	}
}
