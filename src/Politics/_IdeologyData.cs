/*
 * An ideology's ID and sprite, kept as a content component.
 */
using UnityEngine;

namespace Politics
{
	public class _IdeologyData : MonoBehaviour
	{
		public int ID;
		public Sprite Sprite;
	}
}
