namespace Politics
{
	[System.Serializable]
	public class _Trend
	{
		internal int ID;
		internal int Cooldown;

		public _Trend(int id)
		{
			ID = id;
		}

		/// <summary>
		/// Counts the cooldown down; the trend fires while it stands at zero.
		/// </summary>
		internal bool EndWeek()
		{
			if (Cooldown > 0)
			{
				Cooldown--;
			}
			return Cooldown == 0;
		}
	}
}
