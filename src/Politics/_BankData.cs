/*
 * A content component that carries only an ID.
 */
using UnityEngine;

namespace Politics
{
	public class _BankData : MonoBehaviour
	{
		public int ID;
	}
}
