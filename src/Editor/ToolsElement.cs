/*
 * A serializable record for one tracked item, built with only a type. Its creation and completion
 * dates are kept as short date strings in the machine's current culture.
 */
using System;

namespace Editor
{
	[Serializable]
	public class ToolsElement
	{
		public string Name;
		public string Description;
		public _Type Type;
		public _Priority Priority;
		public string Version, dateCreate, dateComplete;
		public bool Week, Lock;
		
		public enum _Type
		{
			Feature,
			Improvement,
			Bug,
			Idea,
			Roadmap,
			Goal,
			Link,
			History,
			Comment
		}
		
		public enum _Priority
		{
			Minor,
			Major,
			Critical,
			Blocker
		}
		
		public ToolsElement(_Type type)
		{
			Name = string.Empty;
			Description = string.Empty;
			Type = type;
			dateCreate = System.DateTime.Now.ToShortDateString();
		}

		/// <summary>
		/// Each call overwrites any earlier completion date.
		/// </summary>
		public void Complete ()
		{
			dateComplete = System.DateTime.Now.ToShortDateString();
		}
	}
}
