// Stand-in for the Unity engine: objects, game objects, components, transforms and assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal string uName = "";
		internal bool uDead;

		public string name
		{
			get { Component c = this as Component; return c != null && c.uObject != null ? c.uObject.uName : uName; }
			set { Component c = this as Component; if (c != null && c.uObject != null) c.uObject.uName = value; else uName = value; }
		}

		/// <summary>Clones a GameObject tree, or a component's tree returning the clone's matching component.</summary>
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Player.Clone(original, parent, worldPositionStays);
		}

		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj && !Player.doomed.Contains(obj)) Player.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target is Component ? ((Component)target).uObject : target as GameObject;
			if (g) g.transform.root.gameObject.uScene = Player.Kept;
		}

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.uDead; }
		public static bool operator ==(Object a, Object b)
		{
			bool x = a, y = b;
			return x && y ? ReferenceEquals(a, b) : x == y;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public class Component : Object
	{
		internal GameObject uObject;
		internal bool uAwoken, uStarted;
		public GameObject gameObject { get { return uObject; } }
		public Transform transform { get { return uObject.transform; } }
		public T GetComponent<T>() { return uObject.GetComponent<T>(); }
		/// <summary>This object's components of type T, then its children's, depth first.</summary>
		public List<T> GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			foreach (Component c in uObject.uParts) if (c is T t) found.Add(t);
			// Unlike Unity, which by default skips components on inactive game objects, this stub
			// also collects them from inactive children and returns a List instead of an array.
			foreach (Transform child in transform) found.AddRange(child.GetComponentsInChildren<T>());
			return found;
		}
		/// <summary>The nearest component of type T on this object or a parent.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		bool uEnabled = true;
		public bool enabled { get { return uEnabled; } set { uEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield; the player loop steps it on.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartRoutine(this, routine); }
		/// <summary>Stops the routine started with this same enumerator.</summary>
		public void StopCoroutine(IEnumerator routine) { Player.StopRoutine(this, routine); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> uParts = new List<Component>();
		internal bool uActive = true;
		internal int uScene;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			uName = name;
			uScene = Player.scene;
			Player.objects.Add(this);
			Transform t = new Transform();
			t.uObject = this;
			uParts.Add(t);
		}

		public Transform transform { get { return (Transform)uParts[0]; } }
		public bool activeSelf { get { return uActive; } }
		public bool activeInHierarchy
		{
			get { Transform p = transform.uParent; return uActive && (p == null || p.uObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (uActive == value) return;
			uActive = value;
			Player.Moved(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) return MakeRect();
			if (typeof(Transform).IsAssignableFrom(type)) return null;
			if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type) || type == typeof(Canvas) || type == typeof(CanvasGroup)) MakeRect();
			Component c = (Component)Activator.CreateInstance(type, true);
			c.uObject = this;
			uParts.Add(c);
			Player.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in uParts) if (c is T && !c.uDead) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in uParts) if (type.IsInstanceOfType(c) && !c.uDead) return c;
			return null;
		}

		/// <summary>Swaps the plain Transform for a RectTransform in the same place of the tree.</summary>
		internal RectTransform MakeRect()
		{
			Transform old = transform;
			if (old is RectTransform) return (RectTransform)old;
			RectTransform r = new RectTransform();
			r.uObject = this;
			r.uParent = old.uParent;
			r.uKids = old.uKids;
			r.uPos = old.uPos;
			r.uScale = old.uScale;
			foreach (Transform kid in r.uKids) kid.uParent = r;
			if (r.uParent != null) r.uParent.uKids[r.uParent.uKids.IndexOf(old)] = r;
			uParts[0] = r;
			return r;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform uParent;
		internal List<Transform> uKids = new List<Transform>();
		internal Vector3 uPos, uScale = Vector3.one;

		public Transform parent { get { return uParent; } set { SetParent(value); } }
		public Transform root { get { Transform t = this; while (t.uParent != null) t = t.uParent; return t; } }
		public int childCount { get { return uKids.Count; } }
		public Vector3 localPosition { get { return uPos; } set { uPos = value; } }
		public Vector3 localScale { get { return uScale; } set { uScale = value; } }
		public Vector3 position
		{
			// Unlike Unity, the world position here is the plain sum of local positions up the
			// tree, so a parent's rotation and scale are ignored.
			get { return uParent == null ? uPos : uParent.position + uPos; }
			set { uPos = uParent == null ? value : value - uParent.position; }
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (uParent != null)
			{
				uObject.uScene = root.uObject.uScene;
				uParent.uKids.Remove(this);
			}
			uParent = p;
			if (p != null) p.uKids.Add(this);
			if (worldPositionStays) position = world;
			Player.Moved(uObject);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public void SetSiblingIndex(int index)
		{
			if (uParent == null) return;
			List<Transform> list = uParent.uKids;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}
		public int GetSiblingIndex() { return uParent == null ? 0 : uParent.uKids.IndexOf(this); }
		public Transform GetChild(int index) { return uKids[index]; }
		public IEnumerator GetEnumerator() { return uKids.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		internal Vector2 uSize, uMin = new Vector2(0.5f, 0.5f), uMax = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition
		{
			get { return new Vector2(uPos.x, uPos.y); }
			set { uPos = new Vector3(value.x, value.y, uPos.z); }
		}
		public Vector2 sizeDelta { get { return uSize; } set { uSize = value; } }
		public Vector2 anchorMin { get { return uMin; } set { uMin = value; } }
		public Vector2 anchorMax { get { return uMax; } set { uMax = value; } }
		/// <summary>
		/// Unity derives the rect from anchors, pivot and the parent's size, while this stub always
		/// centres a rect of sizeDelta, so stretched anchors give a different size.
		/// </summary>
		public Rect rect { get { return new Rect(-uSize.x / 2, -uSize.y / 2, uSize.x, uSize.y); } }
	}

	public class ScriptableObject : Object { }
	public class GUISkin : ScriptableObject { }
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D() { }
		/// <summary>
		/// The size, format and mip arguments are ignored here, whereas Unity allocates a texture
		/// of that size.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
	}

	public class TextAsset : Object
	{
		string uText = "";
		public TextAsset() { }
		/// <summary>Stand-in: an asset holding the given text.</summary>
		public TextAsset(string text) { uText = text ?? ""; }
		public string text { get { return uText; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// No sound plays in this stub: Play and PlayOneShot only note the clip's name, unlike
		/// Unity's audio output.
		/// </summary>
		public void Play() { Player.Note("Play " + (clip ? clip.name : "")); }
		public void PlayOneShot(AudioClip clip) { Player.Note("PlayOneShot " + (clip ? clip.name : "")); }
	}

	public class Canvas : Behaviour { }

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true;
	}
}
