/*
 * Scene component describing a research: its ID, name and sprite.
 */
using UnityEngine;

namespace Politics
{
	public class _ResearchData : MonoBehaviour
	{
		public int ID;
		public string Name;
		public Sprite Sprite;
	}
}
