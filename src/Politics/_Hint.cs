namespace Politics
{
	public static class _Hint
	{
		/// <summary>
		/// With help on, the hint arrives in the party's alert strip and is recorded as seen, so
		/// it is not shown again.
		/// </summary>
		internal static void Add(int id)
		{
			if (!Settings.Data.Help)
			{
				return;
			}
			if (!Settings.Data.Hints.Contains(id))
			{
				Settings.Data.Hints.Add(id);
				Settings.Save();
			}
			_Alert.Show(new _Alert(_Alert._Type.Hint, id));
		}
	}
}
