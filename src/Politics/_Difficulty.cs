namespace Politics
{
	[System.Serializable]
	public class _Difficulty
	{
		public enum _Main { Easy, Normal, Hard }

		public _Main Main = _Main.Normal;

		/// <summary>
		/// Easy counts 1, Normal 2, Hard 3.
		/// </summary>
		internal int Value { get { return (int)Main + 1; } }
	}
}
