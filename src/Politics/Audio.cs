using UnityEngine;

namespace Politics
{
	public static class Audio
	{
		/// <summary>
		/// Plays only while sound is on in the settings.
		/// </summary>
		internal static void Play(AudioClip clip)
		{
			if (Settings.Data.Sound)
			{
				Lib.Audio.Source.PlayOneShot(clip);
			}
		}
	}
}
