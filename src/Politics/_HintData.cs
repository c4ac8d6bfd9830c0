/*
 * A hint's ID and its text, kept as a content component.
 */
using UnityEngine;

namespace Politics
{
	public class _HintData : MonoBehaviour
	{
		public int ID;
		public string Text;
	}
}
