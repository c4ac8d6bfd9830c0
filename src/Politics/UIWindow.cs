/*
 * Base class for windows. Open runs the refresh hooks and positions draggable windows. It then
 * either shows a Fixed window at once or slides a Single or Multiple one in with a coroutine.
 * Close stops that slide and closes child windows. It destroys non-fixed windows, while fixed ones
 * are only hidden. Reset is Close plus clearing the flag, so the next Open runs RefreshStart
 * again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace Politics
{
	public class UIWindow : MonoBehaviour
	{
		public _Type Type;
		public RectTransform Transform;
		public _Append Append;

		public enum _Type {
			Fixed,
			Single,
			Multiple
		}

		public enum _OpenMode {
			Animation,
			Immediate
		}

		public enum _Append {
			Above,
			Below
		}

		[System.NonSerialized] internal RectTransform TransformAnimation;

		[System.NonSerialized] public UIWindow Parent;
		[System.NonSerialized] internal List<UIWindow> Windows = new List<UIWindow>();
		[System.NonSerialized] private Vector2 SavedPosition = new Vector2(0, -30);
		[System.NonSerialized] private float offsetX, offsetY;
		[System.NonSerialized] internal bool RefreshStarted;
		/// <summary>
		/// Starts at -1 so that the first Open always runs RefreshLanguage.
		/// </summary>
		[System.NonSerialized] private int loadedLanguage = -1;
		[System.NonSerialized] protected int loadedScript;

		internal bool isOpen {
			get {
				return gameObject.activeSelf;
			}
		}

		internal virtual void RefreshStart ()
		{ }

		internal virtual void RefreshAlways ()
		{ }
		
		internal void RefreshFocused ()
		{
			if (isOpen) {
				RefreshAlways();
			}
		}

		internal virtual void RefreshLanguage ()
		{ }

		internal virtual void Open ( UIWindow parent )
		{
			Parent = parent;
			Open(_OpenMode.Animation);
		}

		internal void Open ( _OpenMode mode )
		{
			// RefreshStart runs once until Reset, RefreshAlways runs on every open, and
			// RefreshLanguage runs only when the language setting has changed.
			if (!RefreshStarted) {
				RefreshStart();
				RefreshStarted = true;
			}
			RefreshAlways();
			if (loadedLanguage != Settings.Data.Language) {
				RefreshLanguage();
				loadedLanguage = Settings.Data.Language;
			}
			if (UI.Drag && this is UIDrag) {
				Transform.SetSiblingIndex(2);
				// A saved position more than half a screen width off centre, or vertically out of
				// range, goes back to the default (0, -30).
				if (Mathf.Abs(SavedPosition.x) > Screen.width / 2 || !_Math.Inside(SavedPosition.y, -Screen.height / 2 - 200, 100)) {
					SavedPosition = new Vector2(0, -30);
				}
				Transform.anchoredPosition = SavedPosition;
				Transform.localScale = new Vector3(0.8f, 0.8f, 0);
				((UIDrag)this).Drag.SetActive(true);
			}
			switch (Type) {
			case _Type.Fixed:
				gameObject.SetActive(true);
				break;
			case _Type.Single:
			case _Type.Multiple:
				// A second Open during a running slide does not start another.
				if (openRoutine == null) {
					if (TransformAnimation == null) {
						TransformAnimation = Transform;
					}
					Main.Engine.StartCoroutine(openRoutine = OpenRoutine(mode));
				}
				break;
			}
		}

		private IEnumerator openRoutine;
		protected int yStart, yEnd;

		/// <summary>
		/// Above starts at -640 and Below anchors to the bottom centre with a target of 1040.
		/// Animation rises at 4224 units per second, so a 640-unit rise takes about 0.15 seconds.
		/// Immediate mode jumps straight to yEnd, and the final assignment snaps away any
		/// overshoot.
		/// </summary>
		private IEnumerator OpenRoutine ( _OpenMode mode )
		{
			switch (Append) {
			case _Append.Above:
				yStart = -640;
				break;
			case _Append.Below:
				TransformAnimation.anchorMin = new Vector2(0.5f, 0);
				TransformAnimation.anchorMax = new Vector2(0.5f, 0);
				yEnd = 1040;
				break;
			}
			switch (mode) {
			case _OpenMode.Animation:
				TransformAnimation.anchoredPosition = new Vector2(0, yStart);
				{
					float speed = 4224;
					do {
						TransformAnimation.anchoredPosition = new Vector2(0, TransformAnimation.anchoredPosition.y + Time.smoothDeltaTime * speed);
						if (TransformAnimation.anchoredPosition.y >= yEnd) {
							break;
						}
						yield return null;
					}
					while (true);
				}
				break;
			case _OpenMode.Immediate:
				break;
			}
			TransformAnimation.anchoredPosition = new Vector2(0, yEnd);
			openRoutine = null;
		}

		internal virtual void Reset ()
		{
			Close();
			RefreshStarted = false;
		}

		public virtual void Close ()
		{
			if (openRoutine != null) {
				Main.Engine.StopCoroutine(openRoutine);
				openRoutine = null;
			}
			CloseWindows();
			gameObject.SetActive(false);
			switch (Type) {
			case _Type.Single:
			case _Type.Multiple:
				if (Parent) {
					Parent.Windows.Remove(this);
				}
				Destroy(gameObject);
				break;
			case _Type.Fixed:
				if (UI.Drag && this is UIDrag) {
					// Fixed draggable windows keep their position for the next Open.
					SavedPosition = Transform.anchoredPosition;
				}
				break;
			}
		}

		internal void CloseWindows ()
		{
			if (Windows.Count > 0) {
				// Children are closed from the end because each Close removes itself from its
				// parent's Windows list.
				for (int i = Windows.Count - 1; i >= 0; i --) {
					Windows[i].Close();
				}
				Windows.Clear();
			}
		}

		public void BeginDrag ()
		{
			// The offset between the window and the pointer is stored only while the pointer is on
			// screen. OnDrag adds it back so the window does not jump under the cursor.
			if (_Math.Inside(Input.mousePosition.x, 0, Screen.width)) {
				if (_Math.Inside(Input.mousePosition.y, 0, Screen.height)) {
					offsetX = Transform.position.x - Input.mousePosition.x;
					offsetY = Transform.position.y - Input.mousePosition.y;
				}
			}
		}

		public void OnDrag ( BaseEventData data )
		{
			if (_Math.Inside(Input.mousePosition.x, 0, Screen.width)) {
				if (_Math.Inside(Input.mousePosition.y, 0, Screen.height)) {
					Transform.position = new Vector3(offsetX + Input.mousePosition.x, offsetY + Input.mousePosition.y);
				}
			}
		}

		public void OnClickDown ()
		{
			Transform.SetSiblingIndex(2);
		}
	}
}
