/*
 * Stand-in for the Unity engine's core (namespace UnityEngine): objects, components, the life cycle,
 * coroutines, time, input, scenes, PlayerPrefs, Resources, the device and Debug. Plain, with the
 * engine's behaviour where the game's scripts rely on it. The class Engine holds the host's handles:
 * the host (example/) registers scenes and prefabs, runs the frames and sets the player's input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => o is Object u ? this == u : false;
		public override int GetHashCode () => base.GetHashCode ();

		public static void Destroy (Object o) { if (o) Engine.destroyQueue.Add (o); }
		public static void DontDestroyOnLoad (Object o)
		{
			var go = o as GameObject ?? (o as Component).gameObject;
			// The root of a child object is kept here; the engine applies DontDestroyOnLoad only
			// to root objects and warns for any other.
			go.transform.root.gameObject.keep = true;
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			var map = new Dictionary<Object, Object> ();
			var copy = Engine.Clone ((original as GameObject) ?? (original as Component).gameObject, null, map);
			copy.name += "(Clone)";
			foreach (var c in map.Values.OfType<Component> ())
				Engine.Remap (c, map);
			Engine.Activate (copy);
			return (T)map [original];
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Awake and OnEnable, when they run in the first Instantiate, run before the copy is
			// moved, so they see the original's position and rotation; the engine places the
			// object first.
			var copy = Instantiate (original);
			var t = (copy as GameObject)?.transform ?? (copy as Component).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal bool keep;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.roots.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool live => Engine.roots.Contains (transform.root.gameObject) && !destroyed;

		public void SetActive (bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Activate (this);
			else if (was && !activeInHierarchy) Engine.Deactivate (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (c is MonoBehaviour m) Engine.behaviours.Add (m);
			if (c is Collider k) Physics.colliders.Add (k);
			if (c is Rigidbody r) Physics.bodies.Add (r);
			if (c is MonoBehaviour b) Engine.Activate (this, b);
			return c;
		}

		public T GetComponent<T> () where T : class => components.FirstOrDefault (c => c is T && !c.destroyed) as T;
		public T[] GetComponents<T> () where T : class => components.Where (c => c is T && !c.destroyed).Cast<T> ().ToArray ();
		public T GetComponentInParent<T> () where T : class => GetComponent<T> () ?? transform.parent?.gameObject.GetComponentInParent<T> ();
		public IEnumerable<GameObject> Hierarchy () => new [] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Hierarchy ()));

		// A plain name finds an active object anywhere; a path "A/B/C" finds an active A, then its
		// child B and B's child C, active or not.
		public static GameObject Find (string name)
		{
			var parts = name.Split ('/');
			foreach (var go in Engine.roots.ToArray ().SelectMany (r => r.Hierarchy ()))
			{
				if (go.name != parts [0] || !go.activeInHierarchy || go.destroyed) continue;
				var t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
					t = t.children.FirstOrDefault (c => c.gameObject.name == parts [i]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike the engine, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) =>
			Engine.roots.ToArray ().SelectMany (r => r.Hierarchy ()).Where (g => g.tag == tag && g.activeInHierarchy && !g.destroyed).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();
		public T GetComponentInParent<T> () where T : class => gameObject.GetComponentInParent<T> ();
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get => parentT; set => SetParent (value); }
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild (int i) => children [i];

		public void SetParent (Transform p)
		{
			var go = gameObject;
			bool was = go.live && go.activeInHierarchy;
			var pos = position; var rot = rotation;
			if (parentT != null) parentT.children.Remove (this); else Engine.roots.Remove (go);
			parentT = p;
			if (p != null) p.children.Add (this); else Engine.roots.Add (go);
			position = pos; rotation = rot;
			bool now = go.live && go.activeInHierarchy;
			if (!was && now) Engine.Activate (go);
			else if (was && !now) Engine.Deactivate (go);
		}

		public Quaternion rotation {
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value;
		}

		public Vector3 position {
			// The parent's scale is left out of the world position here, while the engine's
			// includes it: a child at local (1, 0, 0) under a parent scaled by 2 sits at x = 1
			// here, at x = 2 in the engine.
			get => parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition;
			set => localPosition = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * (value - parentT.position);
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler (value); }
		public Vector3 forward => rotation * Vector3.forward;
		public void Rotate (Vector3 euler) => localRotation = localRotation * Quaternion.Euler (euler);
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy && gameObject.live)
					Engine.Send (m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			// As in the engine, only the main thread may start one: elsewhere the call fails and is printed.
			if (Thread.CurrentThread.ManagedThreadId != Engine.mainThread)
			{
				Engine.Print ("Exception in StartCoroutine: it can only be called from the main thread");
				return null;
			}
			var co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (co);
			Engine.Step (co);
			return co;
		}

		public void StopCoroutine (IEnumerator routine)
		{
			Engine.coroutines.RemoveAll (c => c.routine == routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeOnLoadMethodAttribute (RuntimeInitializeLoadType type) { }
	}

	public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menu) { } }

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }

	/// <summary>The host's handles: scenes, prefabs, frames, pause, and a fresh start.</summary>
	public static class Engine
	{
		public const float FrameStep = 0.02f;
		public static List<GameObject> roots = new List<GameObject> ();
		public static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		public static List<string> log = new List<string> ();
		public static bool quit;
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<(float at, Action act)> later = new List<(float, Action)> ();
		internal static int mainThread;
		internal static int activeScene = -1, pendingScene = -1;
		static bool building;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		static List<(FieldInfo field, object value)> firstValues;

		/// <summary>Starts afresh: every static of the game's assembly back to its first value.</summary>
		public static void Reset ()
		{
			firstValues ??= typeof (Engine).Assembly.GetTypes ()
				.Where (t => !t.IsDefined (typeof (System.Runtime.CompilerServices.CompilerGeneratedAttribute)) && !t.ContainsGenericParameters)
				.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where (f => !f.IsLiteral && !f.IsInitOnly && f.Name != "firstValues").Select (f => (f, f.GetValue (null))).ToList ();
			// Values are put back; objects made by the initializers (empty lists and the like) are made anew.
			foreach (var (f, v) in firstValues)
				f.SetValue (null, v == null || v is ValueType || v is string || v is Array || v.GetType ().GetConstructor (Type.EmptyTypes) == null ? v : Activator.CreateInstance (v.GetType ()));
			mainThread = Thread.CurrentThread.ManagedThreadId;
		}

		public static void Print (string line)
		{
			lock (log) log.Add (line);
			Console.WriteLine (line);
		}

		/// <summary>Runs the [RuntimeInitializeOnLoadMethod] methods, then loads scene 0.</summary>
		public static void Start ()
		{
			// The load type is ignored: every marked method runs here before scene 0 loads, while
			// the engine runs AfterSceneLoad methods, its default, after the first scene has
			// loaded.
			foreach (var m in typeof (Engine).Assembly.GetTypes ().SelectMany (t => t.GetMethods (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
				if (m.IsDefined (typeof (RuntimeInitializeOnLoadMethodAttribute))) m.Invoke (null, null);
			Load (0);
		}

		/// <summary>Builds a prefab: an object kept out of the scene, that Instantiate clones.</summary>
		public static GameObject Prefab (Func<GameObject> build)
		{
			bool was = building;
			building = true;
			try { var go = build (); roots.Remove (go); return go; } finally { building = was; }
		}

		internal static void Later (float seconds, Action act) => later.Add ((Time.time + seconds, act));

		static void Load (int index)
		{
			foreach (var r in roots.Where (r => !r.keep).ToArray ()) DestroyNow (r);
			activeScene = index;
			Print ("scene " + index + " loaded");
			int first = roots.Count;
			building = true;
			try { scenes [index] (); } finally { building = false; }
			foreach (var r in roots.Skip (first).ToArray ()) Activate (r);
		}

		/// <summary>Runs one frame; input, when given, is handled after the Start calls, before the Updates.</summary>
		public static void Frame (Action input = null)
		{
			// A frame takes real time, as on the device, so that downloads arrive while the game runs.
			Thread.Sleep (1);
			// deltaTime is the fixed 0.02 seconds times timeScale, not the real time since the
			// last frame as in the engine.
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var l in later.Where (l => l.at <= Time.time).ToArray ()) { later.Remove (l); Guard ("answer", l.act); }
			Physics.Step (Time.deltaTime);
			var live = behaviours.Where (b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && b.gameObject.live).ToArray ();
			foreach (var b in live.Where (b => !b.started)) { b.started = true; Send (b, "Start"); }
			if (input != null) Guard ("input", input);
			foreach (var b in live) if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send (b, "Update");
			foreach (var co in coroutines.ToArray ())
			{
				// A coroutine that yields anything else, such as another Coroutine or a nested
				// IEnumerator, never resumes here, while the engine waits for it and then
				// continues.
				bool ready = co.wait == null || (co.wait is WaitForSeconds && Time.time >= co.until) || (co.wait is WWW w && w.isDone);
				if (ready && coroutines.Contains (co)) Step (co);
			}
			Input.ClearFrame ();
			foreach (var o in destroyQueue.ToArray ()) DestroyNow ((o as GameObject) ?? o);
			destroyQueue.Clear ();
			if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; Load (s); }
		}

		/// <summary>Runs frames for the given seconds of the device's clock.</summary>
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / FrameStep) && !quit; i++) Frame ();
		}

		/// <summary>The app sent to the background (true) or brought back (false).</summary>
		public static void Pause (bool paused)
		{
			foreach (var b in behaviours.Where (b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && b.gameObject.live).ToArray ())
				Send (b, "OnApplicationPause", paused);
		}

		internal static void Step (Coroutine co)
		{
			bool more = false;
			Guard (co.owner.GetType ().Name + " coroutine", () => more = co.routine.MoveNext ());
			if (!more || !coroutines.Contains (co)) { coroutines.Remove (co); return; }
			co.wait = co.routine.Current;
			if (co.wait is WaitForSeconds s) co.until = Time.time + s.seconds;
		}

		static void Guard (string where, Action act)
		{
			try { act (); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Print ("Exception in " + where + ": " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim ());
			}
		}

		internal static void Send (MonoBehaviour b, string message, params object[] args)
		{
			var key = (b.GetType (), message);
			if (!methods.TryGetValue (key, out var m))
				methods [key] = m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// Arguments are passed as given, so a message method declared with fewer parameters,
			// such as OnCollisionEnter with none, fails and is printed, while the engine calls it;
			// a Start that returns IEnumerator gives an enumerator that is never run, where the
			// engine runs it as a coroutine.
			if (m != null) Guard (b.GetType ().Name + "." + message, () => m.Invoke (b, args));
		}

		internal static void Activate (GameObject go, MonoBehaviour only = null)
		{
			if (building || !go.live || !go.activeInHierarchy) return;
			foreach (var m in go.components.OfType<MonoBehaviour> ().Where (m => only == null || m == only).ToArray ())
			{
				if (!m.awoken) { m.awoken = true; Send (m, "Awake"); }
				if (m.enabled && go.activeInHierarchy) Send (m, "OnEnable");
			}
			if (only != null) return;
			foreach (var c in go.transform.children.ToArray ()) if (c.gameObject.activeSelf) Activate (c.gameObject);
		}

		internal static void Deactivate (GameObject go)
		{
			if (building || !go.live) return;
			foreach (var m in go.components.OfType<MonoBehaviour> ().ToArray ())
			{
				coroutines.RemoveAll (c => c.owner == m);
				if (m.awoken && m.enabled) Send (m, "OnDisable");
			}
			foreach (var c in go.transform.children.ToArray ()) if (c.gameObject.activeSelf) Deactivate (c.gameObject);
		}

		static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy) Deactivate (go);
				foreach (var g in go.Hierarchy ().ToArray ())
				{
					foreach (var m in g.components.OfType<MonoBehaviour> ()) if (m.awoken) Send (m, "OnDestroy");
					foreach (var c in g.components) c.destroyed = true;
					g.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
				roots.Remove (go);
				behaviours.RemoveAll (b => b.destroyed);
			}
			o.destroyed = true;
		}

		internal static GameObject Clone (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject (source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map [source] = go;
			map [source.transform] = go.transform;
			if (parent != null) { roots.Remove (go); go.transform.parentT = parent; parent.children.Add (go.transform); }
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (var c in source.components)
			{
				// Fields are copied as they stand, so a list or array field is shared with the
				// original, while the engine's copy gets its own serialized list or array.
				var copy = (Component)c.MemberwiseCopy ();
				copy.gameObject = go;
				if (copy is MonoBehaviour m) { m.awoken = m.started = false; behaviours.Add (m); }
				if (copy is UI.Button b) b.onClick = b.onClick.Copy ();
				if (copy is Collider k) Physics.colliders.Add (k);
				if (copy is Rigidbody r) Physics.bodies.Add (r);
				go.components.Add (copy);
				map [c] = copy;
			}
			foreach (var child in source.transform.children) Clone (child.gameObject, go.transform, map);
			return go;
		}

		// Points the copy's fields that referred into the original at the matching parts of the copy.
		internal static void Remap (Component c, Dictionary<Object, Object> map)
		{
			for (var t = c.GetType (); t != typeof (Component); t = t.BaseType)
				foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue (c) is Object o && f.Name != "gameObject" && map.TryGetValue (o, out var mapped)) f.SetValue (c, mapped);
		}

		internal static object MemberwiseCopy (this Object o) => typeof (object).GetMethod ("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (o, null);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition;
		static bool held, down, up;
		static float mouseX, mouseY;
		static KeyCode key;

		/// <summary>
		/// The button number is ignored: every button reports the one pointer the host sets.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => down;
		public static bool GetMouseButton (int button) => held;
		public static bool GetMouseButtonUp (int button) => up;
		public static bool GetKeyDown (KeyCode code) => key == code;
		public static float GetAxis (string axis) => axis == "Mouse X" ? mouseX : axis == "Mouse Y" ? mouseY : 0;

		/// <summary>Host: the pointer pressed (true) or let go (false) for the next frame.</summary>
		public static void SetMouse (bool pressed) { if (pressed != held) { down = pressed; up = !pressed; held = pressed; } }
		/// <summary>Host: the pointer moved by dx, dy (the mouse axes) in the next frame.</summary>
		public static void Move (float dx, float dy) { mouseX = dx; mouseY = dy; mousePosition += new Vector3 (dx, dy, 0); }
		public static void SetKeyDown (KeyCode code) => key = code;
		internal static void ClearFrame () { down = up = false; mouseX = mouseY = 0; key = KeyCode.None; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 x 720, where the engine reports the device's screen.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public struct Scene
	{
		public int buildIndex;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		public static int GetInt (string key) { lock (values) return values.TryGetValue (key, out var v) && v is int i ? i : 0; }
		public static string GetString (string key) { lock (values) return values.TryGetValue (key, out var v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { lock (values) values [key] = value; }
		public static void SetString (string key, string value) { lock (values) values [key] = value; }

		/// <summary>Host: loads the prefs from this file, where they are saved from now on.</summary>
		public static void UseFile (string path)
		{
			file = path;
			if (!File.Exists (path)) return;
			foreach (var line in File.ReadAllLines (path).Select (l => l.Split ('\t')).Where (p => p.Length == 3))
				values [line [1]] = line [0] == "int" ? int.Parse (line [2]) : line [2];
		}

		public static void Save ()
		{
			if (file != null)
				lock (values) File.WriteAllLines (file, values.Select (p => (p.Value is int ? "int\t" : "string\t") + p.Key + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under this name, else a blank placeholder (missing art).</summary>
		public static Object Load (string name)
		{
			// The engine returns null for a name it cannot find.
			if (!Engine.prefabs.TryGetValue (name, out var go))
				Engine.prefabs [name] = go = Engine.Prefab (() => new GameObject (name));
			return go;
		}
		/// <summary>
		/// Does nothing here, where the engine unloads unused assets and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets () { }
	}

	public static class Caching
	{
		public static bool CleanCache () => true;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>Host: the device's network.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string lastURL;

		public static void OpenURL (string url)
		{
			// Nothing is opened: the address is only stored and printed.
			lastURL = url;
			Engine.Print ("open url: " + url);
		}

		public static void Quit ()
		{
			Engine.quit = true;
			PlayerPrefs.Save ();
			Engine.Print ("quit");
		}
	}

	public class Logger
	{
		public bool logEnabled = true;
	}

	public static class Debug
	{
		public static Logger logger = new Logger ();
		/// <summary>The last ray drawn (start, direction), for the host to show.</summary>
		public static Vector3[] lastRay;
		public static void Log (object message) { if (logger.logEnabled) Console.WriteLine (message); }
		public static void LogError (object message) { if (logger.logEnabled) Console.Error.WriteLine (message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) => lastRay = new [] { start, dir };
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Replaces the scene at the end of the frame.</summary>
		public static void LoadScene (int index) => Engine.pendingScene = index;
		public static Scene GetActiveScene () => new Scene { buildIndex = Engine.activeScene };
	}
}
