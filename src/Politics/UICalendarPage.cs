using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A page of a calendar window. ID 1 plans and pays, 2 shows the running vote or count, 3
	/// waits for its week, 4 shows the result.
	/// </summary>
	public class UICalendarPage : MonoBehaviour
	{
		public int ID;
		[System.NonSerialized] internal UICalendarWindow Window;

		internal virtual void Refresh()
		{
		}

		internal virtual void RefreshLanguage()
		{
		}

		public virtual void Vote(int n)
		{
		}
	}
}
