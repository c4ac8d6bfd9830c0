/*
 * A color entry by ID that holds the party, man and woman sprites.
 */
using UnityEngine;

namespace Politics
{
	public class _ColorData : MonoBehaviour
	{
		public int ID;
		public Sprite Party;
		public Sprite Man;
		public Sprite Woman;
	}
}
