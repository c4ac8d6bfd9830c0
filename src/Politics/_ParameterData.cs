using UnityEngine;

namespace Politics
{
	/// <summary>
	/// Only active parameters are drawn as the parameter of the year.
	/// </summary>
	public class _ParameterData : MonoBehaviour
	{
		public int ID;
		public bool Active;
	}
}
