/*
 * A component holding four ToolsElement lists that are hidden in the inspector, with no code of
 * its own.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Editor
{
	public class ToolsData : MonoBehaviour
	{
		[HideInInspector] public List<ToolsElement> Active;
		[HideInInspector] public List<ToolsElement> Archived;
		[HideInInspector] public List<ToolsElement> Deleted;
		[HideInInspector] public List<ToolsElement> Trash;
	}
}
