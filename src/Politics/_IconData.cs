/*
 * A component that holds a list of sprites.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Politics
{
	public class _IconData : MonoBehaviour
	{
		public List<Sprite> Sprites;
	}
}
