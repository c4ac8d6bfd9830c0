/*
 * Per-country art and layout values for the chamber, read by _Parliament, _Plenary and _Government
 * to draw walls, rows, the president frame, the symbol and the vote icons.
 */
using UnityEngine;

namespace Politics
{
	public class _ParliamentData : MonoBehaviour
	{
		public Sprite Parliament;

		public Sprite Top;
		public Sprite Top2;
		public float Top2Offset;
		public float CountryValuesOffset;
		public Color CountryValuesColor;
		public Color CountryPositive;
		public Color CountryNegative;

		public Sprite Front;
		public Sprite Back;
		public Sprite Right;
		public Sprite Left;
		public Sprite Up;

		public Sprite PresidentFront;
		public Sprite PresidentBack;

		public Sprite Seat;
		public Sprite Vote;
		public Sprite VoteDefault;
	}
}
