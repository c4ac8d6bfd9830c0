namespace Politics
{
	[System.Serializable]
	public class _Week
	{
		internal int ID;
		internal int Turn;
		internal _Element Element;

		public _Week(int id, int turn)
		{
			ID = id;
			Turn = turn;
		}

		/// <summary>
		/// Weeks from one week forward to another.
		/// </summary>
		internal static int Distance(_Week from, _Week to)
		{
			return to.Turn - from.Turn;
		}
	}
}
