/*
 * An event content component that holds only its ID.
 */
using UnityEngine;

namespace Politics
{
	public class _EventData : MonoBehaviour
	{
		public int ID;
	}
}
