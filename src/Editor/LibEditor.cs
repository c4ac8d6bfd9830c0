/*
 * A component that only carries assets assigned in the inspector: one text asset and a long set of
 * textures, grouped by the field lines they are declared on. It has no methods.
 */
using UnityEngine;

namespace Editor
{
	public class LibEditor : MonoBehaviour
	{
		public TextAsset English;
		public Texture2D Warning, Refresh, Lock, Unlock, Party, Trash, Images, Screenshot, Settings, Newspaper, Radio, Television;
		public Texture2D SocialNetwork, Mission, Research, Event, Bank, Constitution, Amendment, Population, Happiness, Budget, Money, Black, Turn;
		public Texture2D Percentage, Poll, Points, Health, Freedom, Safety, Income, Sozialization, Pollution, Culture, Democracy, World, Laws, Law, Constitutional, Tax;
		public Texture2D Square, Folder, Language, Control, Performance, Print, Save, Tutorial, Hint, Icon, Lite, Premium;
		public Texture2D Windows, WindowsStore, Android, Ios, Linux, Tizen, Mac;
	}
}
