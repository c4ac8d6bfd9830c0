/*
 * Runtime organisation built from its scene data, keeping a separate list of country IDs.
 */
using System.Collections.Generic;

namespace Politics
{
	[System.Serializable]
	public class _Organisation
	{
		internal int ID;
		internal List<int> Countries;

		public _Organisation(_OrganisationData data)
		{
			ID = data.ID;
			Countries = new List<int>(data.Countries);
		}
	}
}
