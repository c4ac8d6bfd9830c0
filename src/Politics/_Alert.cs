using System.Collections;

namespace Politics
{
	/// <summary>
	/// A notice in the party's alert strip: a hint or a mission, by ID.
	/// </summary>
	[System.Serializable]
	public class _Alert
	{
		public enum _Type { Hint, Mission }

		internal _Type Type;
		internal int ID;
		[System.NonSerialized] internal IEnumerator Routine;

		public _Alert(_Type type, int id)
		{
			Type = type;
			ID = id;
		}

		/// <summary>
		/// Adds the alert to the player's party and slides it into the Game window's strip.
		/// </summary>
		internal static void Show(_Alert alert)
		{
			Instance.Party.Alerts.Add(alert);
			alert.Routine = Instance.Game.Alerts.Move(alert);
			Main.Mono.StartCoroutine(alert.Routine);
			Engine.Vibrate();
		}
	}
}
