// Stand-in for the Unity player loop (not rebuilt): what the host program calls to load the scene,
// run frames of 0.02 s and reach objects, and what the loop sends the scripts in each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		class Timer {
			public MonoBehaviour owner;
			public string method;
			public double at;
		}

		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static bool loaded;
		static int frameCount;
		static double clock;

		// Empties the scene and the engine's state, as a fresh start of the player does.
		public static void Reset () {
			objects.Clear ();
			routines.Clear ();
			timers.Clear ();
			Physics.touching.Clear ();
			loaded = false;
			frameCount = 0;
			clock = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.touchCount = 0;
			Input.acceleration = Vector3.zero;
			PlayerPrefs.DeleteAll ();
			Application.RegisterLogCallback (null);
			GUILayout.drawn.Clear ();
		}

		// Marks an object, with its children, as a prefab: kept out of the scene as an asset.
		public static GameObject Prefab (GameObject go) {
			go.asset = true;
			return go;
		}

		public static void Load () {
			loaded = true;
			foreach (GameObject go in objects.ToArray ()) {
				if (go.transform.parent == null) Wake (go);
			}
			RunStarts ();
		}

		public static void Frames (int count) {
			for (int i = 0; i < count; i++) Frame ();
		}

		public static void Frame () {
			RunStarts ();
			frameCount++;
			// Each frame lasts exactly 0.02 s times timeScale and runs FixedUpdate once, or not at
			// all when timeScale is 0. In Unity, frame length varies and FixedUpdate may run
			// several times or not at all in a frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			if (Time.timeScale > 0) {
				Send ("FixedUpdate");
				Physics.Step (Time.deltaTime);
			}
			Send ("Update");
			foreach (Timer t in timers.ToArray ()) {
				if (clock >= t.at - 1e-4) {
					timers.Remove (t);
					if (!t.owner.destroyed) Call (t.owner, t.method, null);
				}
			}
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
				} else if (r.frame < frameCount && Ready (r)) {
					Step (r);
				}
			}
			Send ("LateUpdate");
			GUILayout.drawn.Clear ();
			// OnGUI runs once per frame here; Unity may call it several times per frame, once for
			// each GUI event.
			Send ("OnGUI");
		}

		// Any object of the scene by path ("A/B"), active or not.
		public static GameObject Lookup (string path) {
			return Search (path, false);
		}

		internal static GameObject Search (string path, bool activeOnly) {
			string[] parts = path.Split (new char[] { '/' }, 2);
			foreach (GameObject go in objects) {
				if (go.name != parts[0] || !go.inScene || (activeOnly && !go.activeInHierarchy)) continue;
				if (parts.Length == 1) return go;
				Transform child = go.transform.Find (parts[1]);
				if (child != null && (!activeOnly || child.gameObject.activeInHierarchy)) return child.gameObject;
			}
			return null;
		}

		internal static IEnumerable<T> Live<T> () where T : Component {
			foreach (GameObject go in objects.ToArray ()) {
				if (!go.inScene || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray ()) {
					if (c is T && !c.destroyed && go.activeInHierarchy) yield return (T)c;
				}
			}
		}

		internal static void Remove (GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) Remove (child.gameObject);
		}

		// Awake, then OnEnable, for each script of an active object of the loaded scene.
		internal static void Wake (GameObject go) {
			if (!loaded || !go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !go.activeInHierarchy) continue;
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake", null);
				}
				if (b.enabled && !b.onEnabled) {
					b.onEnabled = true;
					Call (b, "OnEnable", null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) Wake (child.gameObject);
		}

		internal static void Sleep (GameObject go) {
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !b.onEnabled) continue;
				b.onEnabled = false;
				Call (b, "OnDisable", null);
			}
			foreach (Transform child in go.transform.children.ToArray ()) Sleep (child.gameObject);
		}

		static void RunStarts () {
			bool started = true;
			while (started) {
				started = false;
				foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
					if (!b.awoken || !b.enabled || b.started) continue;
					b.started = started = true;
					Call (b, "Start", null);
				}
			}
		}

		static void Send (string method) {
			foreach (MonoBehaviour b in Live<MonoBehaviour> ()) {
				if (b.enabled && b.started) Call (b, method, null);
			}
		}

		// Calls the method of that name on each script of the object; false when none has it.
		internal static bool Message (GameObject go, string method, object value) {
			bool received = false;
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour) received |= Call (c, method, value);
			}
			return received;
		}

		static bool Call (Component c, string name, object value) {
			string key = c.GetType ().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = c.GetType (); m == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo found in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (found.Name == name && found.GetParameters ().Length <= 1) m = found;
					}
				}
				methods[key] = m;
			}
			if (m == null) return false;
			try {
				Invoke (m, c, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (Exception e) {
				LogException (e);
			}
			return true;
		}

		// As Unity does, a script's exception is logged and the game goes on.
		static void LogException (Exception e) {
			// Only the exception's type name and message are logged; Unity's log of an exception
			// also carries its stack trace.
			Application.Log (e.GetType ().Name + ": " + e.Message);
		}

		// Runs a method found by reflection; an exception that it throws reaches the caller.
		internal static object Invoke (MethodInfo m, object target, object[] args) {
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Step (new Routine { owner = owner, body = body });
		}

		static void Step (Routine r) {
			r.frame = frameCount;
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				LogException (e);
				more = false;
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait != null ? clock + wait.seconds : 0;
			if (!routines.Contains (r)) routines.Add (r);
		}

		static bool Ready (Routine r) {
			WWW www = r.body.Current as WWW;
			if (www != null) return www.Wait ((int)(FrameTime * 1000));
			return clock >= r.until - 1e-4;
		}

		internal static void Later (MonoBehaviour owner, string method, float time) {
			timers.Add (new Timer { owner = owner, method = method, at = clock + time });
		}
	}
}
