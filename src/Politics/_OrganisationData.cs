/*
 * Scene component listing an organisation's ID and the IDs of its countries.
 */
using UnityEngine;

namespace Politics
{
	public class _OrganisationData : MonoBehaviour
	{
		public int ID;
		public int[] Countries;
	}
}
