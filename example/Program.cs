using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Politics.Host
{
	/// <summary>
	/// The Unity player's part: starts scene 0, runs the player loop and reads typed lines.
	/// </summary>
	public static class Program
	{
		const string Help = "click WINDOW METHOD [ARG] | box TYPE [N] | frames [N] | type TEXT | gui LABEL | guitext TEXT | dump | quit";

		public static void Main()
		{
			Scenes.Start();
			Settle();
			Console.WriteLine(Dump());
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				string rest = words.Length > 1 ? words[1] : string.Empty;
				try
				{
					switch (words[0])
					{
						case "quit": return;
						case "dump": Console.WriteLine(Dump()); continue;
						case "frames": Player.Frames(rest.Length > 0 ? int.Parse(rest) : 1); continue;
						case "click": Click(rest.Split(' ')); break;
						case "box": Box(rest.Split(' ')); break;
						case "type": Player.InputString = rest; break;
						case "gui": Player.ClickedButton = rest; break;
						case "guitext": Player.TypedText = rest; break;
						default: Console.WriteLine(Help); continue;
					}
					Settle();
				}
				catch (Exception e)
				{
					Console.WriteLine("! " + (e.InnerException ?? e).Message);
				}
			}
		}

		/// <summary>
		/// Runs frames until no window slides and no turn or count is running.
		/// </summary>
		public static void Settle()
		{
			Player.Frame();
			for (int i = 0; i < 600 && (UI.Navigation.Next != null || Instance.RTurn != null || UI.Navigation.Current == null); i++)
			{
				Player.Frame();
			}
			Player.Frames(40);
		}

		/// <summary>
		/// Calls a public method of a window or page: a Toggle parameter takes the window's
		/// Toggle named by ARG after flipping it, an int parameter takes ARG, and "Field=value"
		/// types value into a Slider or InputField first.
		/// </summary>
		public static void Click(string[] args)
		{
			Component window = Find(args[0]);
			if (!window.gameObject.activeInHierarchy)
			{
				throw new ArgumentException(args[0] + " is not shown");
			}
			MethodInfo method = window.GetType().GetMethod(args[1]) ?? throw new ArgumentException(window.GetType().Name + " has no button " + args[1]);
			string arg = args.Length > 2 ? args[2] : null;
			object[] parameters = new object[0];
			if (arg != null && arg.Contains('='))
			{
				string[] pair = arg.Split('=');
				object field = window.GetType().GetField(pair[0]).GetValue(window);
				if (field is Slider slider) slider.value = float.Parse(pair[1]);
				if (field is InputField input) input.text = pair[1];
			}
			else if (method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType == typeof(Toggle))
			{
				var toggle = (Toggle)window.GetType().GetField(arg).GetValue(window);
				toggle.isOn = !toggle.isOn;
				parameters = new object[] { toggle };
			}
			else if (method.GetParameters().Length == 1)
			{
				parameters = new object[] { int.Parse(arg) };
			}
			method.Invoke(window, parameters);
		}

		/// <summary>
		/// Clicks the Nth shown box of a type (a list entry, a week cell, an alert).
		/// </summary>
		public static void Box(string[] args)
		{
			int n = args.Length > 1 ? int.Parse(args[1]) : 0;
			Component box = Shown(args[0]).ElementAtOrDefault(n) ?? throw new ArgumentException("no " + args[0] + " " + n + " is shown");
			box.GetType().GetMethod("Click").Invoke(box, null);
		}

		static Component Find(string name)
		{
			FieldInfo field = typeof(LibUI).GetField(name);
			return field != null ? (Component)field.GetValue(Lib.UI) : Shown(name).Last();
		}

		static System.Collections.Generic.IEnumerable<Component> Shown(string type)
		{
			return Player.FindObjects<MonoBehaviour>().Where(x => x.GetType().Name == type && x.gameObject.activeInHierarchy);
		}

		/// <summary>
		/// The current window, the texts of every shown window, the debug overlay's lines and
		/// what the engine was asked to do.
		/// </summary>
		public static string Dump()
		{
			var text = new System.Text.StringBuilder();
			text.AppendLine("== " + (UI.Navigation.Current != null ? UI.Navigation.Current.GetType().Name : "-"));
			foreach (UIWindow window in Player.FindObjects<UIWindow>().Where(x => x.gameObject.activeInHierarchy))
			{
				var texts = window.GetComponentsInChildren<Text>().Where(x => x.gameObject.activeInHierarchy && x.text.Length > 0 && x.GetComponentInParent<UIWindow>() == window);
				text.AppendLine("[" + window.GetType().Name + "] " + string.Join(" | ", texts.Select(x => x.text.Replace("\n", " / "))));
			}
			foreach (string label in Player.GuiLabels)
			{
				text.AppendLine("  " + label);
			}
			foreach (string note in Player.Events)
			{
				text.AppendLine("* " + note);
			}
			Player.Events.Clear();
			return text.ToString().TrimEnd();
		}
	}
}
