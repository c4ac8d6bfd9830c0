/*
 * Each wait is created once and reused by every coroutine that yields it, so waiting allocates
 * nothing new.
 */
using UnityEngine;

namespace Politics
{
	/// <summary>
	/// Cached waits for coroutines.
	/// </summary>
	public static class _Routine
	{
		internal static readonly WaitForSeconds Wait005 = new WaitForSeconds(0.05f);
		internal static readonly WaitForSeconds Wait02 = new WaitForSeconds(0.2f);
		internal static readonly WaitForSeconds Wait04 = new WaitForSeconds(0.4f);
		internal static readonly WaitForSeconds Wait05 = new WaitForSeconds(0.5f);
	}
}
