/*
 * Serializable parameter state: a fixed ID and a supply that starts at zero.
 */
namespace Politics
{
	[System.Serializable]
	public class _Parameter
	{
		internal int ID;
		internal int Supply;

		public _Parameter(int id)
		{
			ID = id;
		}
	}
}
