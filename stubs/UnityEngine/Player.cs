// Stand-in for the Unity engine: the player loop, scenes, coroutines, cloning, prefabs and scene wiring.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Stand-in only: drives the stand-in as the Unity player would. The host registers scene
	/// builders, loads the first scene, runs frames, feeds input and reads the notes.
	/// </summary>
	public static class Player
	{
		internal const int Kept = -2, Outside = -1;
		const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static int scene = 1, frames, sceneIndex = -1;
		internal static string sceneName = "";
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		static int loadIndex, loadSteps, holding;
		static bool building, wiring;
		static AsyncOperation loading;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static Dictionary<Type, Component> prefabs = new Dictionary<Type, Component>();
		static List<Component> toWire = new List<Component>(), built;
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		/// <summary>Silences Debug.Log, Debug.LogWarning and the printing of notes.</summary>
		public static bool Quiet;
		/// <summary>What Input.mousePosition returns.</summary>
		public static Vector3 MousePosition;
		/// <summary>What Input.inputString returns during the next frame; cleared at its end.</summary>
		public static string InputString;
		/// <summary>Taken once by the next GUILayout.TextField.</summary>
		public static string TypedText;
		/// <summary>Makes the GUILayout.Button with this label return true once.</summary>
		public static string ClickedButton;
		/// <summary>The GUILayout labels drawn in the last frame's OnGUI.</summary>
		public static List<string> GuiLabels = new List<string>();
		/// <summary>Notes of what the engine was asked to do: "OpenURL url", "Vibrate", "PlayOneShot Turn", "Screenshot path".</summary>
		public static List<string> Events = new List<string>();
		/// <summary>Exceptions thrown from Awake, Start, Update, OnGUI and coroutine steps.</summary>
		public static List<Exception> Errors = new List<Exception>();

		/// <summary>Forgets every object, scene, coroutine, prefab and pending destroy; resets time, screen, settings and notes.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) Bury(g);
			foreach (Routine r in routines) r.dead = true;
			objects.Clear(); doomed.Clear(); routines.Clear(); scenes.Clear(); prefabs.Clear(); toWire.Clear();
			scene = 1; sceneIndex = -1; sceneName = ""; frames = 0; holding = 0;
			building = wiring = false;
			loading = null;
			Screen.SetResolution(720, 1280, false);
			QualitySettings.particleRaycastBudget = 4096; QualitySettings.maxQueuedFrames = 2;
			QualitySettings.vSyncCount = 1; QualitySettings.antiAliasing = 0;
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			Application.targetFrameRate = -1; Application.runInBackground = false;
			Application.backgroundLoadingPriority = ThreadPriority.Normal;
			Application.uSettings = null;
			GUI.skin = null;
			MousePosition = Vector3.zero;
			TypedText = ClickedButton = InputString = null;
			GuiLabels.Clear(); Events.Clear(); Errors.Clear();
		}

		public static void AddScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>Unloads the scene (DontDestroyOnLoad roots stay), builds and wires scene index, then calls Awake; Start runs next frame.</summary>
		public static void LoadScene(int index)
		{
			KeyValuePair<string, Action> s;
			if (!scenes.TryGetValue(index, out s)) throw new ArgumentException("No scene " + index + " was added");
			foreach (GameObject g in Roots) if (g.uScene != Kept) Bury(g);
			objects.RemoveAll(g => g.uDead);
			scene++;
			sceneIndex = index;
			sceneName = s.Key;
			building = true;
			try
			{
				if (s.Value != null) s.Value();
				built = Roots.Where(g => g.uScene == scene).SelectMany(g => Parts(g, false)).ToList();
				toWire.AddRange(built);
				toWire.AddRange(prefabs.Values.Where(p => p).SelectMany(p => Parts(p.gameObject, false)));
				WireAll();
			}
			finally
			{
				built = null;
				building = false;
			}
			foreach (GameObject g in Roots) Wake(g);
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>One frame: Start, Update, coroutine steps, OnGUI, the async scene load, then pending destroys.</summary>
		public static void Frame()
		{
			frames++;
			foreach (MonoBehaviour b in Live())
				if (b.uAwoken && !b.uStarted && Alive(b))
				{
					b.uStarted = true;
					IEnumerator e = Call(b, "Start") as IEnumerator;
					if (e != null) StartRoutine(b, e);
				}
			foreach (MonoBehaviour b in Live()) if (b.uStarted && Alive(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray()) if (r.frame != frames) Step(r, true);
			GuiLabels.Clear();
			foreach (MonoBehaviour b in Live()) if (b.uStarted && Alive(b)) Call(b, "OnGUI");
			if (loading != null)
			{
				AsyncOperation op = loading;
				if (op.uProgress >= 0.9f && op.allowSceneActivation)
				{
					loading = null;
					try { LoadScene(loadIndex); } catch (Exception x) { Fail(x); }
					op.uProgress = 1;
					op.uDone = true;
				}
				else if (op.uProgress < 0.9f) op.uProgress = ++loadSteps >= 3 ? 0.9f : loadSteps * 0.3f;
			}
			Sweep();
			InputString = null;
		}

		/// <summary>Root objects of the active scene and the DontDestroyOnLoad roots, in creation order.</summary>
		public static List<GameObject> Roots
		{
			get { return objects.Where(g => !g.uDead && g.transform.uParent == null && (g.uScene == scene || g.uScene == Kept)).ToList(); }
		}

		/// <summary>Every T in the trees of Roots, inactive ones included.</summary>
		public static List<T> FindObjects<T>() where T : Component
		{
			return Roots.SelectMany(g => Parts(g, false)).OfType<T>().ToList();
		}

		public static T Prefab<T>() where T : Component { return (T)Prefab(typeof(T)); }

		/// <summary>The one prefab of this type: an object outside every scene holding the component, wired, never awoken.</summary>
		public static Component Prefab(Type type)
		{
			Component c;
			if (prefabs.TryGetValue(type, out c) && c) return c;
			GameObject g = new GameObject(type.Name);
			g.uScene = Outside;
			prefabs[type] = c = g.AddComponent(type);
			toWire.AddRange(g.uParts);
			if (!building) WireAll();
			return c;
		}

		internal static void Note(string text)
		{
			Events.Add(text);
			if (!Quiet) Console.Out.WriteLine(text);
		}

		internal static AsyncOperation LoadAsync(int index)
		{
			loadIndex = index;
			loadSteps = 0;
			return loading = new AsyncOperation();
		}

		static void Fail(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Errors.Add(e);
			Console.Error.WriteLine("Error: " + e);
		}

		static bool Alive(Behaviour b) { return !b.uDead && b.enabled && b.uObject.activeInHierarchy; }

		/// <summary>
		/// Only Awake, Start, Update and OnGUI are ever passed here. So, unlike Unity, no OnEnable,
		/// OnDisable, LateUpdate, FixedUpdate or OnDestroy message reaches a script, and OnGUI runs
		/// once a frame rather than once per GUI event.
		/// </summary>
		static object Call(Component c, string name)
		{
			Tuple<Type, string> key = Tuple.Create(c.GetType(), name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = key.Item1; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(c, null); }
			catch (Exception e) { Fail(e); return null; }
		}

		static List<Component> Parts(GameObject g, bool activeOnly)
		{
			List<Component> list = new List<Component>();
			Collect(g, activeOnly, list);
			return list;
		}

		static void Collect(GameObject g, bool activeOnly, List<Component> list)
		{
			if (activeOnly && !g.uActive) return;
			list.AddRange(g.uParts);
			foreach (Transform t in g.transform.uKids) Collect(t.uObject, activeOnly, list);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in Roots)
				foreach (Component c in Parts(g, true))
					if (c is MonoBehaviour && c.GetType().Assembly != engine) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Bury(GameObject g)
		{
			g.uDead = true;
			foreach (Component c in g.uParts) c.uDead = true;
			foreach (Transform t in g.transform.uKids) Bury(t.uObject);
		}

		static void Sweep()
		{
			Object[] list = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in list)
			{
				if (o.uDead) continue;
				GameObject g = o as GameObject;
				Component c = o as Component;
				if (g != null)
				{
					if (g.transform.uParent != null) g.transform.uParent.uKids.Remove(g.transform);
					Bury(g);
				}
				else if (o is Transform) Fail(new InvalidOperationException("Destroying the transform component is not permitted"));
				else if (c != null)
				{
					c.uObject.uParts.Remove(c);
					c.uDead = true;
				}
				else o.uDead = true;
			}
			objects.RemoveAll(g => g.uDead);
		}

		// Awake and activation

		static bool Running(GameObject g)
		{
			return !building && holding == 0 && g.transform.root.uObject.uScene != Outside && g.activeInHierarchy;
		}

		/// <summary>Calls Awake on every not yet awoken MonoBehaviour in g's active tree, if g is in a running scene.</summary>
		static void Wake(GameObject g)
		{
			if (!Running(g)) return;
			foreach (Component c in Parts(g, true))
				if (c is MonoBehaviour && !c.uAwoken && !c.uDead && c.uObject.activeInHierarchy)
				{
					c.uAwoken = true;
					Call(c, "Awake");
				}
		}

		internal static void Added(Component c) { if (c is MonoBehaviour) Wake(c.uObject); }

		/// <summary>After SetActive or SetParent: wake what became active, stop routines of what became inactive.</summary>
		internal static void Moved(GameObject g)
		{
			if (g.activeInHierarchy) Wake(g);
			else foreach (Routine r in routines.ToArray()) if (!r.owner || !r.owner.uObject.activeInHierarchy) End(r);
		}

		// Coroutines

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator root;
			internal List<IEnumerator> stack = new List<IEnumerator>();
			internal object wait;
			internal double until;
			internal int frame;
			internal Coroutine handle = new Coroutine();
			internal bool dead;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			if (e == null) return null;
			if (!owner.uObject.activeInHierarchy)
			{
				Fail(new InvalidOperationException("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"));
				return null;
			}
			Routine r = new Routine { owner = owner, root = e, frame = frames };
			r.stack.Add(e);
			routines.Add(r);
			Step(r, false);
			return r.handle;
		}

		internal static void StopRoutine(MonoBehaviour owner, IEnumerator e)
		{
			foreach (Routine r in routines.ToArray()) if (r.owner == owner && r.root == e) End(r);
		}

		static void End(Routine r)
		{
			r.dead = true;
			r.handle.uDone = true;
			routines.Remove(r);
		}

		static void Step(Routine r, bool check)
		{
			if (r.dead) return;
			if (check && (!r.owner || !r.owner.uObject.activeInHierarchy))
			{
				End(r);
				return;
			}
			try
			{
				object w = r.wait;
				// Time here is the frame count divided by 60, so a WaitForSeconds(0.5f) yielded at
				// frame 100 resumes at frame 130; Unity instead measures scaled game time, which
				// depends on the real frame rate and Time.timeScale.
				if (w is WaitForSeconds && frames / 60.0 < r.until - 1e-6) return;
				if (w is Coroutine && !((Coroutine)w).uDone) return;
				if (w is AsyncOperation && !((AsyncOperation)w).isDone) return;
				if (w is CustomYieldInstruction && ((CustomYieldInstruction)w).keepWaiting) return;
				r.wait = null;
				while (!r.dead)
				{
					IEnumerator e = r.stack[r.stack.Count - 1];
					if (!e.MoveNext())
					{
						r.stack.RemoveAt(r.stack.Count - 1);
						if (r.stack.Count == 0) End(r);
						return;
					}
					object y = e.Current;
					if (y is IEnumerator && !(y is CustomYieldInstruction))
					{
						r.stack.Add((IEnumerator)y);
						continue;
					}
					r.wait = y;
					if (y is WaitForSeconds) r.until = frames / 60.0 + ((WaitForSeconds)y).uSeconds;
					return;
				}
			}
			catch (Exception x)
			{
				End(r);
				Fail(x);
			}
		}

		// Instantiate

		internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).uObject : original as GameObject;
			// Unity's Instantiate also copies other Objects such as ScriptableObjects and
			// materials; this stub throws for anything that is neither a GameObject nor a
			// component.
			if (source == null) throw new NotSupportedException("The stand-in clones only GameObjects and components");
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			holding++;
			try
			{
				copy = Copy(source, map);
				copy.uName = source.uName + "(Clone)";
				foreach (KeyValuePair<object, object> p in map)
					if (p.Key is Component && !(p.Key is Transform)) CopyFields((Component)p.Key, (Component)p.Value, map);
				if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
			}
			finally
			{
				holding--;
			}
			Wake(copy);
			return (Object)map[original];
		}

		static GameObject Copy(GameObject s, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(s.uName);
			g.uActive = s.uActive;
			map[s] = g;
			Transform st = s.transform;
			RectTransform sr = st as RectTransform;
			if (sr != null)
			{
				RectTransform r = g.MakeRect();
				r.uSize = sr.uSize;
				r.uMin = sr.uMin;
				r.uMax = sr.uMax;
			}
			g.transform.uPos = st.uPos;
			g.transform.uScale = st.uScale;
			map[st] = g.transform;
			foreach (Component c in s.uParts) if (!(c is Transform) && !c.uDead) map[c] = g.AddComponent(c.GetType());
			foreach (Transform k in st.uKids)
			{
				Transform kc = Copy(k.uObject, map).transform;
				kc.uParent = g.transform;
				g.transform.uKids.Add(kc);
			}
			return g;
		}

		/// <summary>Engine components: every field. Project components: the serialized fields. References into the tree are remapped.</summary>
		static void CopyFields(Component s, Component d, Dictionary<object, object> map)
		{
			for (Type t = s.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
					if (t.Assembly == engine || Saved(f)) f.SetValue(d, Remap(f.GetValue(s), map));
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			if (v is Object) return map.TryGetValue(v, out m) ? m : v;
			RectOffset o = v as RectOffset;
			if (o != null) return new RectOffset(o.left, o.right, o.top, o.bottom);
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			// A field holding an instance of a [Serializable] class gets that same instance back,
			// so original and clone share it; Unity's Instantiate gives the clone its own copy of
			// such serialized values.
			return v;
		}

		/// <summary>A field Unity would serialize: public or [SerializeField], not [NonSerialized], of a storable type.</summary>
		static bool Saved(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) return false;
			Type t = f.FieldType;
			if (t.IsArray) return t.GetArrayRank() == 1 && Plain(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Plain(t.GetGenericArguments()[0]);
			return Plain(t);
		}

		static bool Plain(Type t)
		{
			if (t.IsArray || t.IsInterface || t == typeof(object) || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsGenericType && !t.IsValueType) return false;
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
		}

		// Wiring

		static void WireAll()
		{
			if (wiring) return;
			wiring = true;
			try
			{
				for (int i = 0; i < toWire.Count; i++) Wire(toWire[i]);
			}
			finally
			{
				toWire.Clear();
				wiring = false;
			}
		}

		/// <summary>Fills the empty serialized reference fields of a project component.</summary>
		static void Wire(Component c)
		{
			// Unity leaves an unassigned serialized reference null at runtime; this stub fills it
			// instead. It uses a new child object or engine component, the first live instance of
			// a project type, or that type's prefab, and it gives null array slots fresh children.
			for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (!Saved(f)) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(c);
					if (ft.IsArray)
					{
						Array a = (Array)v;
						if (a == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
						else for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) == null) a.SetValue(Fill(ft.GetElementType(), f.Name + " " + i, c, true), i);
					}
					else if (v == null && ft.IsGenericType) f.SetValue(c, Activator.CreateInstance(ft));
					else if (v == null)
					{
						object n = Fill(ft, f.Name, c, false);
						if (n != null) f.SetValue(c, n);
					}
				}
		}

		static object Fill(Type t, string name, Component owner, bool fresh)
		{
			if (t == typeof(GameObject)) return Child(owner, name);
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (t.Assembly == engine)
				{
					if (t == typeof(Transform)) return Child(owner, name).MakeRect();
					t = Concrete(t);
					return t == null ? null : Child(owner, name).AddComponent(t);
				}
				if (t.IsAbstract) return null;
				if (!fresh)
				{
					foreach (Component c in (built ?? new List<Component>()).Concat(Roots.SelectMany(g => Parts(g, false))))
						if (c.GetType() == t && !c.uDead) return c;
					return Prefab(t);
				}
				Component n = Child(owner, name).AddComponent(t);
				toWire.Add(n);
				return n;
			}
			if (t.Assembly != engine || !t.IsClass || t.IsAbstract || t == typeof(Object)) return null;
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object o = (Object)Activator.CreateInstance(t);
				o.name = name;
				return o;
			}
			return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : null;
		}

		static Type Concrete(Type t)
		{
			if (typeof(UI.Graphic).IsAssignableFrom(t) && t.IsAbstract) return typeof(UI.Image);
			if (typeof(UI.LayoutGroup).IsAssignableFrom(t) && t.IsAbstract) return typeof(UI.HorizontalLayoutGroup);
			if (t.IsAbstract || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
			return t;
		}

		static GameObject Child(Component owner, string name)
		{
			GameObject g = new GameObject(name);
			g.transform.SetParent(owner.transform, false);
			return g;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float uSeconds;
		public WaitForSeconds(float seconds) { uSeconds = seconds; }
	}

	/// <summary>Yielded from a coroutine, it holds the coroutine while keepWaiting is true.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		void IEnumerator.Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal float uProgress;
		internal bool uDone;
		internal AsyncOperation() { }
		public float progress { get { return uProgress; } }
		public bool isDone { get { return uDone; } }
		public bool allowSceneActivation { get; set; } = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool uDone;
		internal Coroutine() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Player.sceneName, buildIndex = Player.sceneIndex }; }
		/// <summary>Progress rises by 0.3 a frame to 0.9; the scene activates the frame after that once allowSceneActivation is true.</summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Player.LoadAsync(sceneBuildIndex); }
	}
}
