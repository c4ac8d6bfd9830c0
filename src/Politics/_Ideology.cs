/*
 * An ideology stored by ID. Data finds its content entry, and its text is the first language
 * element for that ID.
 */
using System.Linq;

namespace Politics
{
	[System.Serializable]
	public class _Ideology
	{
		internal int ID;

		internal _IdeologyData Data { get { return Lib.Ideologies.First(x => x.ID == ID); } }

		public _Ideology(int id)
		{
			ID = id;
		}

		public override string ToString()
		{
			return Language.Ideologies[ID].Elements[0];
		}
	}
}
