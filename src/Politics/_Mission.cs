namespace Politics
{
	public static class _Mission
	{
		/// <summary>
		/// The mission joins the party's alerts; show slides it into the strip at once.
		/// </summary>
		internal static void Add(int id, bool show)
		{
			var alert = new _Alert(_Alert._Type.Mission, id);
			if (show)
			{
				_Alert.Show(alert);
			}
			else
			{
				Instance.Party.Alerts.Add(alert);
			}
		}
	}
}
