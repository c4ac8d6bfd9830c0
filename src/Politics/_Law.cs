/*
 * A law stored by ID together with its own amendments. Its data and costs are read from the
 * content entry, so every copy of the same law shares them.
 */
using System.Collections.Generic;

namespace Politics
{
	[System.Serializable]
	public class _Law
	{
		public enum _Mode { Write, Remove, Change }
		public enum _Type { NORMAL, TAX, CONSTITUTION }

		internal int ID;
		internal _Person Lawmaker;
		internal List<_Amendment> Amendments = new List<_Amendment>();

		/// <summary>
		/// Lib.Laws is keyed by law ID, not by position.
		/// </summary>
		internal _LawData Data { get { return Lib.Laws[ID]; } }
		internal int CostBudget { get { return Data.CostBudget; } }
		internal int CostTurns { get { return Data.CostTurns; } }

		public _Law(_LawData data)
		{
			ID = data.ID;
		}
	}
}
