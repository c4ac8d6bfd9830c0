using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	/// <summary>
	/// A chair of the chamber: the empty seat, or its person in the party's colour.
	/// </summary>
	public class UIChair : MonoBehaviour
	{
		public RectTransform Transform;
		[System.NonSerialized] internal _Seat Seat;

		internal void Refresh()
		{
			Image image = GetComponent<Image>();
			_Person person = Seat.Person;
			if (person == null)
			{
				image.sprite = Seat.Parliament.Country.Data.Parliament.Seat;
			}
			else
			{
				image.sprite = person.Sex == _Person._Sex.Man ? person.Party.ColorData.Man : person.Party.ColorData.Woman;
			}
		}
	}
}
