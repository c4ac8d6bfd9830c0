/*
 * Static logging and timing helpers over Unity's Debug console. Each tagged method puts its tag
 * ahead of the given values through Insert, and Write joins them with " | " and routes them by
 * level: 0 to Debug.Log, 1 to Debug.LogWarning, 2 to Debug.LogException. DRAW paints a rectangle
 * with GUI and logs it. One shared stopwatch backs Start, Continue and Stop, and a second backs
 * Measure, so overlapping timings of the same kind overwrite each other.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class Log {
	/// <summary>
	/// ENGINE, NETWORK, RELEASE, EDITOR and LAUNCHER log at level 0, WARNING at level 1 and ERROR
	/// at level 2.
	/// </summary>
	public static void ENGINE(params object[] objects) {
		Write(0, Insert(objects, new object[]{"ENGINE"}));
	}
	public static void NETWORK(params object[] objects) {
		Write(0, Insert(objects, new object[]{"NETWORK"}));
	}
	public static void WARNING(params object[] objects) {
		Write(1, Insert(objects, new object[]{"WARNING"}));
	}
	public static void ERROR(params object[] objects) {
		Write(2, Insert(objects, new object[]{"ERROR"}));
	}
	public static void RELEASE(params object[] objects) {
		Write(0, Insert(objects, new object[]{"RELEASE"}));
	}
	public static void EDITOR(params object[] objects) {
		Write(0, Insert(objects, new object[]{"EDITOR"}));
	}
	public static void LAUNCHER(params object[] objects) {
		Write(0, Insert(objects, new object[]{"LAUNCHER"}));
	}
	/// <summary>
	/// Each single-letter method logs at warning level with its own letter first, so Log.A("x", 3)
	/// prints "A | x | 3".
	/// </summary>
	public static void A(params object[] objects) {
		Write(1, Insert(objects, new object[]{"A"}));
	}
	public static void B(params object[] objects) {
		Write(1, Insert(objects, new object[]{"B"}));
	}
	public static void C(params object[] objects) {
		Write(1, Insert(objects, new object[]{"C"}));
	}
	public static void D(params object[] objects) {
		Write(1, Insert(objects, new object[]{"D"}));
	}
	public static void E(params object[] objects) {
		Write(1, Insert(objects, new object[]{"E"}));
	}
	public static void F(params object[] objects) {
		Write(1, Insert(objects, new object[]{"F"}));
	}
	public static void G(params object[] objects) {
		Write(1, Insert(objects, new object[]{"G"}));
	}
	public static void H(params object[] objects) {
		Write(1, Insert(objects, new object[]{"H"}));
	}
	public static void I(params object[] objects) {
		Write(1, Insert(objects, new object[]{"I"}));
	}
	public static void J(params object[] objects) {
		Write(1, Insert(objects, new object[]{"J"}));
	}
	public static void K(params object[] objects) {
		Write(1, Insert(objects, new object[]{"K"}));
	}
	public static void L(params object[] objects) {
		Write(1, Insert(objects, new object[]{"L"}));
	}
	public static void M(params object[] objects) {
		Write(1, Insert(objects, new object[]{"M"}));
	}
	public static void N(params object[] objects) {
		Write(1, Insert(objects, new object[]{"N"}));
	}
	public static void O(params object[] objects) {
		Write(1, Insert(objects, new object[]{"O"}));
	}
	public static void P(params object[] objects) {
		Write(1, Insert(objects, new object[]{"P"}));
	}
	public static void R(params object[] objects) {
		Write(1, Insert(objects, new object[]{"R"}));
	}
	public static void S(params object[] objects) {
		Write(1, Insert(objects, new object[]{"S"}));
	}
	public static void T(params object[] objects) {
		Write(1, Insert(objects, new object[]{"T"}));
	}
	public static void U(params object[] objects) {
		Write(1, Insert(objects, new object[]{"U"}));
	}
	public static void V(params object[] objects) {
		Write(1, Insert(objects, new object[]{"V"}));
	}
	public static void X(params object[] objects) {
		Write(1, Insert(objects, new object[]{"X"}));
	}
	public static void Y(params object[] objects) {
		Write(1, Insert(objects, new object[]{"Y"}));
	}
	public static void Z(params object[] objects) {
		Write(1, Insert(objects, new object[]{"Z"}));
	}

public static void Clear() {
	// Looks up the editor's console entry type by name through reflection and invokes its public
	// static Clear, emptying the Console window.
	Type type = Type.GetType("UnityEditorInternal.LogEntries,UnityEditor.dll");
	MethodInfo method = type.GetMethod("Clear", BindingFlags.Static | BindingFlags.Public);
	method.Invoke(null, null);
}
	private static Texture2D drawTexture;
	public static void DRAW(float x, float y, float width, float height) {
	// One 10x10 texture, made on the first call, serves every call.
	if (drawTexture == null) { drawTexture = new Texture2D(10, 10, TextureFormat.Alpha8, false); }
	DRAW(x, y, width, height, drawTexture);
}	public static void DRAW(float x, float y, float width, float height, Texture2D texture) {
		// GUI.DrawTexture only draws during an OnGUI pass; the four values are also logged at
		// level 0 under DRAW.
		GUI.DrawTexture(new Rect(x, y, width, height), texture);
		Write(0, Insert(new object[]{x, y, width, height}, new object[]{"DRAW"}));
	}
	
	/// <summary>
	/// Builds a new array with moreObjects first and objects after them, so the tag leads the line;
	/// {x, y} with {"DRAW"} gives {"DRAW", x, y}. A null objects array returns moreObjects itself.
	/// </summary>
	private static object[] Insert(object[] objects, params object[] moreObjects) {
		object[] array = null;
		if (objects != null) {
			array = new object[objects.Length + moreObjects.Length];
			int i = 0;
			for (i = 0; i < moreObjects.Length; i++) {
				array[i] = moreObjects[i];
			}
			for (int j = 0; j < objects.Length; j++) {
				array[i + j] = objects[j];
			}
		} else {
			array = moreObjects;
		}
		return array;
	}
	
	private static void Write(int type, params object[] objects) {
		string text = string.Empty;

		for (int i = 0; i < objects.Length; i++) {
			// Every value but the last is followed by " | ", and nulls print as "Null", so
			// {"ERROR", null, 5} becomes "ERROR | Null | 5"; an empty array gives an empty string.
			if (objects.Length > i + 1) {
				if (objects[i] != null) {
					text = text + objects[i] + " | ";
				} else {
					text += "Null | ";
				}
			} else {
				if (objects[i] != null) {
					text += objects[i].ToString();
				} else {
					text += "Null";
				}
			}
		}

		switch (type) {
		default:
			Debug.Log(text);
			break;
		case 1:
			Debug.LogWarning(text);
			break;
		case 2:
			// Wrapping the text in an Exception makes Unity list it as an error entry.
			Debug.LogException(new Exception(text));
			break;
		}
	}

	// ######################################################################################
	// BENCHMARKER
	// ######################################################################################
	private static Stopwatch watch = new Stopwatch();

	public static void Start() {
		// Start clears earlier time; Continue resumes without clearing so separate spans add up;
		// Stop pauses and returns the total since the last Start.
		watch.Reset();
		watch.Start();
	}
	public static void Continue() {
		watch.Start();
	}
	public static TimeSpan Stop() {
		watch.Stop();
		return watch.Elapsed;
	}

	// ######################################################################################
	// MEASURE
	// ######################################################################################
	private static Stopwatch measure = new Stopwatch();
	private static long past;
	/// <summary>
	/// Measure(0) resets the watch and checkpoint; any other n logs n, the milliseconds since the
	/// reset and the part since the previous call, so calls at 120 ms and 300 ms log "MEASURE | 1 |
	/// 120ms (120ms)" then "MEASURE | 2 | 300ms (180ms)".
	/// </summary>
	public static void Measure(int n) {
		if (n == 0) {
			measure.Reset();
			measure.Start();
			past = 0;
		} else {
			Write(0, Insert(new object[]{n, measure.ElapsedMilliseconds + "ms (" + (measure.ElapsedMilliseconds - past) + "ms)"}, new object[]{"MEASURE"}));
			past = measure.ElapsedMilliseconds;
		}
	}
}
