using System.Collections.Generic;

namespace Politics
{
	/// <summary>
	/// The book of one game year: each country's population at the year's end. It can be read once
	/// released.
	/// </summary>
	[System.Serializable]
	public class _Yearbook
	{
		internal int Year;
		internal bool Released;
		internal Dictionary<int, int> Populations = new Dictionary<int, int>();

		public _Yearbook(_Year year)
		{
			Year = year.Number;
		}

		internal void Release()
		{
			Released = true;
		}
	}
}
