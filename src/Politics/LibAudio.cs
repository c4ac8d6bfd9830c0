/*
 * Inspector-held turn and click clips and the source that plays them.
 */
using UnityEngine;

namespace Politics
{
	public class LibAudio : MonoBehaviour
	{
		public AudioClip Turn;
		public AudioClip Click;
		public AudioSource Source;
	}
}
