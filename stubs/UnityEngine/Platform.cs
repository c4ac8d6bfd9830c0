// Stand-in for the Unity engine: application, screen, time, input, logging, IMGUI and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		internal static Dictionary<string, string> uSettings;

		/// <summary>UNITY_PERSISTENT_DATA_PATH, else ~/.config/unity3d/Politics; created when read.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Politics");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		/// <summary>UNITY_DATA_PATH, else the data folder that sits next to ProjectSettings above the working or program folder.</summary>
		public static string dataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
				if (string.IsNullOrEmpty(p))
				{
					string root = FindUp(d => Directory.Exists(Path.Combine(d, "data")) && Directory.Exists(Path.Combine(d, "ProjectSettings")));
					p = Path.Combine(root ?? Directory.GetCurrentDirectory(), "data");
				}
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static bool isPlaying { get { return true; } }
		public static string version { get { string v; return Settings().TryGetValue("version", out v) ? v : ""; } }
		public static string unityVersion { get { return "2018.2.stand-in"; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		public static bool genuineCheckAvailable { get { return true; } }
		/// <summary>
		/// Fixed at false in this stub, whereas Unity reports true for a build that has not been
		/// altered.
		/// </summary>
		public static bool genuine { get { return false; } }

		/// <summary>Opens nothing: prints and notes the address.</summary>
		public static void OpenURL(string url) { Player.Note("OpenURL " + url); }

		/// <summary>Writes a blank placeholder image at the path.</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			// superSize is ignored and no frame is captured, unlike Unity.
			string dir = Path.GetDirectoryName(filename);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			byte[] blank = { 0xFF, 0xD8, 0xFF, 0xFE, 0x00, 0x0A, (byte)'b', (byte)'l', (byte)'a', (byte)'n', (byte)'k', (byte)'!', (byte)'!', (byte)'!', 0xFF, 0xD9 };
			File.WriteAllBytes(filename, blank);
			Player.Note("Screenshot " + filename);
		}

		static string FindUp(Func<string, bool> fits)
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (fits(d.FullName)) return d.FullName;
			return null;
		}

		/// <summary>The `key: value` lines of ProjectSettings/ProjectSettings.txt (or UNITY_PROJECT_SETTINGS).</summary>
		internal static Dictionary<string, string> Settings()
		{
			if (uSettings != null) return uSettings;
			Dictionary<string, string> s = new Dictionary<string, string>();
			string file = Environment.GetEnvironmentVariable("UNITY_PROJECT_SETTINGS");
			if (string.IsNullOrEmpty(file))
			{
				string root = FindUp(d => File.Exists(Path.Combine(d, "ProjectSettings", "ProjectSettings.txt")));
				file = root == null ? null : Path.Combine(root, "ProjectSettings", "ProjectSettings.txt");
			}
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int i = line.IndexOf(':');
					if (i > 0) s[string.Join(" ", line.Substring(0, i).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))] = line.Substring(i + 1).Trim();
				}
			return uSettings = s;
		}
	}

	public static class Screen
	{
		internal static int uWidth = 720, uHeight = 1280;
		public static int width { get { return uWidth; } }
		public static int height { get { return uHeight; } }
		public static bool fullScreen { get; set; }
		/// <summary>
		/// Always 1920 by 1080 here, unlike Unity, which reports the display's actual resolution;
		/// SetResolution does not change it.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			uWidth = width;
			uHeight = height;
			fullScreen = fullscreen;
		}
	}

	public static class QualitySettings
	{
		public static int particleRaycastBudget { get; set; } = 4096;
		public static int maxQueuedFrames { get; set; } = 2;
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }
		public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
	}

	/// <summary>Each player-loop frame lasts a fixed 1/60 s.</summary>
	public static class Time
	{
		public static float time { get { return Player.frames / 60f; } }
		public static float deltaTime { get { return 1 / 60f; } }
		public static float smoothDeltaTime { get { return 1 / 60f; } }
		public static int frameCount { get { return Player.frames; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Player.MousePosition; } }
		/// <summary>The characters typed this frame: Player.InputString, cleared at the end of each frame.</summary>
		public static string inputString { get { return Player.InputString ?? ""; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { Player.Note("Vibrate"); }
	}

	public static class Resources
	{
		/// <summary>
		/// Unloads nothing here and returns an operation that is already done, whereas Unity frees
		/// unreferenced assets asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { uProgress = 1, uDone = true }; }
	}

	/// <summary>Prints to the console; Player.Quiet silences Log and LogWarning.</summary>
	public static class Debug
	{
		public static void Log(object message) { if (!Player.Quiet) Console.Out.WriteLine(message); }
		public static void LogWarning(object message) { if (!Player.Quiet) Console.Out.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Error: " + exception); }
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity's immediate-mode GUI.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption() { }
	}

	/// <summary>Labels go to Player.GuiLabels; the host's Player.TypedText and Player.ClickedButton are the input.</summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Label(string text, params GUILayoutOption[] options) { Player.GuiLabels.Add(text); }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		/// <summary>
		/// The width and height are dropped here, so these options have no effect on layout, unlike
		/// in Unity.
		/// </summary>
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			if (Player.TypedText == null) return text;
			string typed = Player.TypedText;
			Player.TypedText = null;
			return typed;
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			if (Player.ClickedButton != text) return false;
			Player.ClickedButton = null;
			return true;
		}
	}

	/// <summary>A real HTTP GET in the background; UNITY_WWW_HOST replaces the address's host[:port].</summary>
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		volatile bool uDone;
		string uText = "", uError;

		public WWW(string url)
		{
			Task.Run(() => Fetch(url));
		}

		async Task Fetch(string address)
		{
			try
			{
				UriBuilder b = new UriBuilder(address);
				string host = Environment.GetEnvironmentVariable("UNITY_WWW_HOST");
				if (!string.IsNullOrEmpty(host))
				{
					int c = host.LastIndexOf(':');
					b.Host = c < 0 ? host : host.Substring(0, c);
					b.Port = c < 0 ? -1 : int.Parse(host.Substring(c + 1));
				}
				using (HttpResponseMessage r = await client.GetAsync(b.Uri))
				{
					string body = await r.Content.ReadAsStringAsync();
					if (r.IsSuccessStatusCode) uText = body ?? "";
					else uError = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				uError = e.Message;
			}
			finally
			{
				uDone = true;
			}
		}

		public bool isDone { get { return uDone; } }
		public override bool keepWaiting { get { return !uDone; } }
		public string text { get { return uDone ? uText : ""; } }
		public string error { get { return uDone ? uError : null; } }
	}
}
