/*
 * Declares a read-only interface of a parameter array and five integer amounts, plus an internal
 * mode enum and a trend callback.
 */
using UnityEngine;

namespace Politics
{
	/// <summary>
	/// Interface for changes
	/// </summary>
	public interface IChanges
	{
		_Parameter[] parameters { get; }
		int budget { get; }
		int happiness { get; }
		int research { get; }
		int money { get; }
		int black { get; }
	}

	internal enum _Mode {
		Mobile,
		Desktop
	}

	internal delegate void _TrendFunc ( _Trend trend );
}
