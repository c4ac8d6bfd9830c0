/*
 * Scene component that tags a media entry with its integer ID.
 */
using UnityEngine;

namespace Politics
{
	public class _MediaData : MonoBehaviour
	{
		public int ID;
	}
}
