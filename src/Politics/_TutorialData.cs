/*
 * Scene component that carries a tutorial's integer ID.
 */
using UnityEngine;

namespace Politics
{
	public class _TutorialData : MonoBehaviour
	{
		public int ID;
	}
}
