using UnityEngine;

namespace Politics
{
	/// <summary>
	/// A language: its name, the script it is written in, and its text file.
	/// </summary>
	public class _LanguageData : MonoBehaviour
	{
		public int ID;
		public string Name;
		public _Script Script = new _Script();
		public TextAsset Text;
		public Font Bold;

		[System.Serializable]
		public class _Script
		{
			public int ID;
		}
	}
}
