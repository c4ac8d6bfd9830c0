/*
 * Inspector-held sprite references, reached through Lib.Sprite after Lib.Load.
 */
using UnityEngine;

namespace Politics
{
	public class LibSprites : MonoBehaviour
	{
		public Sprite Hint;
		public Sprite Bottom;
		public Sprite Exit;
		public Sprite ExitMenu;
		public Sprite Forward;
	}
}
