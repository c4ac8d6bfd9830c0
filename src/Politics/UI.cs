/*
 * Static UI controller. Initialize stores the Engine, picks the mode, scales the layout and
 * initializes four screens, in that order. Navigation slides windows horizontally in a coroutine,
 * and only one move can run at a time. Scale resizes desktop layouts against a 720 by 1280
 * reference. All state is static, so one UI is shared by the whole game.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using System;

namespace Politics
{
	public class UI
	{
		internal static Engine Engine;
		internal static _Mode Mode;
		internal static int savedWidth, savedHeight;
		internal const int refWidth = 720, refHeight = 1280;
		internal static bool Animation, Drag;
		internal static Color DisabledColor = new Color32(200, 200, 200, 128);

		/// <summary>
		/// w and h are raw screen pixels, while scaledWidth and scaledHeight read the canvas rect,
		/// so they differ whenever the canvas scales.
		/// </summary>
		internal static int w { get				{ return Screen.width; } }
		internal static int h { get				{ return Screen.height; } }
		internal static float scaledWidth {
			get {
				return Lib.UI.CanvasTransform.rect.width;
			}
		}
		internal static float scaledHeight {
			get {
				return Lib.UI.CanvasTransform.rect.height;
			}
		}
		internal static float wh {
			get {
				return scaledWidth / scaledHeight;
			}
		}
		internal static float longest {
			get {
				return w >= h ? w : h;
			}
		}

		internal static void Initialize ( Engine e )
		{
			// Engine must be set before SetMode, which reads its EventSystem. Because Mode is
			// Mobile here, the Scale call below only records the screen size.
			Engine = e;
			SetMode(_Mode.Mobile);
			Styles.Initialize();
			Scale();
			Lib.UI.Loadgame.Initialize();
			Lib.UI.Parties.Initialize();
			Lib.UI.Countries.Initialize();
			Lib.UI.Missions.Initialize();
		}

		internal static void SetMode ( _Mode mode )
		{
			Mode = mode;
			switch (mode) {
			case _Mode.Mobile:
				Animation = true;
				Drag = false;
				// The drag threshold is 2.5% of the longer screen side. For example, 1920 by 1080
				// gives 48 pixels, so a tap that moves a little is not treated as a drag.
				Engine.EventSystem.pixelDragThreshold = (int)(0.025f * longest);
				break;
			case _Mode.Desktop:
				Animation = true;
				Drag = true;
				Engine.EventSystem.pixelDragThreshold = 0;
				break;
			}
		}

		internal static void Scale ()
		{
			savedWidth = w;
			savedHeight = h;
			if (Mode == _Mode.Desktop) {
				float m = _Math.Linear(h, 720, 1080, 0.75f, 1f, true);
				foreach (RectTransform t in Lib.UI.Game.VerticalScale) {
					t.localScale = new Vector2(1, m);
				}
				foreach (RectTransform t in Lib.UI.Game.MainScale) {
					t.localScale = new Vector2(m, m);
				}
				// Rows move down by a tenth of the reference height times the shrink. For example,
				// m = 0.75 gives (1 - 0.75) * 1280 * 0.1 = 32 units.
				float shift = (1 - m) * refHeight * 0.1f;
				// The original anchored positions are captured once, so repeated calls shift from
				// them instead of piling shifts on top of each other.
				if (rememberScale == null) {
					rememberScale = new List<Vector2>();
					for (int i = 0; i < Lib.UI.Game.ShiftScale.Length; i ++) {
						rememberScale.Add(Lib.UI.Game.ShiftScale[i].anchoredPosition);
					}
				}
				for (int i = 0; i < Lib.UI.Game.ShiftScale.Length; i ++) {
					Lib.UI.Game.ShiftScale[i].anchoredPosition = new Vector2(
						rememberScale[i].x, rememberScale[i].y - shift);
				}
				if (Navigation.inGame || Navigation.Current == Lib.UI.Pause) {
					Instance.Game.Calendar.Simple.Initialize();
				}
			}
		}

		private static List<Vector2> rememberScale;

		internal static Sprite Sprite ( int a, int b )
		{
			// An outer index past Lib.Icons, or an inner index past that entry's sprites, falls
			// back to the first sprite of the first entry.
			return Lib.Icons.Length > a ? Lib.Icons[a].Sprites.Count > b ? Lib.Icons[a].Sprites[b] : Lib.Icons[0].Sprites[0] : Lib.Icons[0].Sprites[0];
		}

		public enum Direction {
			FORWARD,
			BACK,
			UP,
			DOWN
		}

		public class Navigation {
			internal static bool Locked;
			internal static UIWindow Last, Current, Next;
			private static IEnumerator Routine;
			private static RectTransform[] _current, _next;

			internal static bool inGame {
				get {
					if (Current == Lib.UI.Game || Next == Lib.UI.Game) {
						return true;
					}
					return false;
				}
			}

			internal static void Move (UIWindow current, Direction d, UIWindow next)
			{
				Move(new[] { current }, d, new[] { next }, delegate {} );
			}

			internal static void Move (UIWindow current, Direction d, UIWindow next, Action run)
			{
				Move(new[] { current }, d, new[] { next }, run);
			}

			internal static void Move (UIWindow[] current, Direction d, UIWindow[] next, Action run)
			{
				// A call made while a slide is running is dropped, including its run action.
				if (Routine != null) {
					return;
				}
				// Last and Current both take the first outgoing window, and run executes before
				// the animation starts.
				Last = current[0];
				Current = current[0];
				Next = next[0];
				run();
				Engine.StartCoroutine(Routine = MoveRoutine(current, d, next));
			}

			/// <summary>
			/// Opens and activates every incoming window. For FORWARD or BACK with Animation on, it
			/// places them one canvas width to the side and moves both groups 5.2 widths per second
			/// until the first incoming window reaches x = 0, which takes about 0.19 seconds. UP,
			/// DOWN or Animation off switch with no slide.
			/// </summary>
			private static IEnumerator MoveRoutine (UIWindow[] current, Direction d, UIWindow[] next)
			{
				_current = new RectTransform[current.Length];
				_next = new RectTransform[next.Length];
				for (int i = 0; i < current.Length; i ++) {
					_current[i] = current[i].Transform;
				}
				for (int i = 0; i < next.Length; i ++) {
					next[i].Open(null);
					next[i].gameObject.SetActive(true);
					_next[i] = next[i].Transform;
				}
				float width = scaledWidth;
				if (Animation) {
					switch (d) {
					case Direction.FORWARD:
						float speedLeft = width * 5.2f;
						float finalLeft = 0;
						for (int i = 0; i < next.Length; i ++) {
							_next[i].localPosition = new Vector3(width, 0, 0);
						}
						while (_next[0].localPosition.x > finalLeft) {
							yield return null;
							for (int i = 0; i < _current.Length; i ++) {
								_current[i].localPosition = new Vector3(_current[i].localPosition.x -
									Time.smoothDeltaTime * speedLeft, 0, 0);
							}
							for (int i = 0; i < _next.Length; i ++) {
								_next[i].localPosition = new Vector3(_next[i].localPosition.x -
									Time.smoothDeltaTime * speedLeft, 0, 0);
							}
						}
						break;
					case Direction.BACK:
						float speedRight = width * 5.2f;
						float finalRight = 0;
						for (int i = 0; i < next.Length; i ++) {
							_next[i].localPosition = new Vector3(-width, 0, 0);
						}
						while (_next[0].localPosition.x < finalRight) {
							yield return null;
							for (int i = 0; i < _current.Length; i ++) {
								_current[i].localPosition = new Vector3(_current[i].localPosition.x +
									Time.smoothDeltaTime * speedRight, 0, 0);
							}
							for (int i = 0; i < _next.Length; i ++) {
								_next[i].localPosition = new Vector3(_next[i].localPosition.x +
									Time.smoothDeltaTime * speedRight, 0, 0);
							}
						}
						break;
					case Direction.UP:
						break;
					case Direction.DOWN:
						break;
					}
				}
				// Outgoing windows are hidden and every transform is reset to 0, which also
				// removes the overshoot left by the last frame's step.
				for (int i = 0; i < current.Length; i ++) {
					current[i].gameObject.SetActive(false);
					_current[i].localPosition = new Vector3(0, 0, 0);
				}
				for (int i = 0; i < next.Length; i ++) {
					_next[i].localPosition = new Vector3(0, 0, 0);
				}
				// Routine is cleared one frame after the switch, so Move stays blocked until then.
				yield return null;
				Current = Next;
				Next = null;
				Routine = null;
			}

			internal static void Lock ()
			{
				// Turning off raycast blocking on both canvases stops them taking input. Unlock
				// restores it only if Lock ran.
				Lib.UI.GameCanvas.blocksRaycasts = false;
				Lib.UI.MenuCanvas.blocksRaycasts = false;
				Locked = true;
			}

			internal static void Unlock ()
			{
				if (Locked) {
					Lib.UI.GameCanvas.blocksRaycasts = true;
					Lib.UI.MenuCanvas.blocksRaycasts = true;
					Locked = false;
				}
			}
		}

		internal class Styles {
			internal static void Initialize ()
			{
				Refresh();
			}

			internal static void Refresh ()
			{ }
		}
	}
}
