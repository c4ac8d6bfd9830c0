/*
 * An amendment stored by its ID; Data looks up its content entry each time it is read.
 */
using System.Linq;

namespace Politics
{
	[System.Serializable]
	public class _Amendment
	{
		internal int ID;

		internal _AmendmentData Data { get { return Lib.Amendments.First(x => x.ID == ID); } }

		public _Amendment(int id)
		{
			ID = id;
		}
	}
}
