/*
 * Scene component holding a mission's ID and its display text.
 */
using UnityEngine;

namespace Politics
{
	public class _MissionData : MonoBehaviour
	{
		public int ID;
		public string Text;
	}
}
