/*
 * Serializable reference to a research type, resolved by using its ID as an index into
 * Lib.Researches.
 */
namespace Politics
{
	[System.Serializable]
	public class _Research
	{
		internal int ID;

		internal _ResearchData Data { get { return Lib.Researches[ID]; } }

		public _Research(int id)
		{
			ID = id;
		}
	}
}
