// Stand-in for the rest of the Unity engine that the scripts call (not rebuilt): time, input set by
// the host, logs, the Android device and its Java side, HTTP, immediate-mode GUI, saved settings
// and components that only hold state (audio, renderers, animator).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public enum LogType { Log }

	public enum RuntimePlatform { Android }

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	// Set by the host: fingers on the screen and the device's tilt.
	public static class Input {
		public static int touchCount;
		public static Vector3 acceleration;
	}

	public static class Debug {
		public static void Log (object message) {
			Application.Log (message == null ? "Null" : message.ToString ());
		}

		public static void DrawRay (Vector3 start, Vector3 dir) {
			// Drawn in the editor's scene view only.
		}
	}

	public static class Application {
		public delegate void LogCallback (string condition, string stackTrace, LogType type);
		static LogCallback logCallback;

		// The game's one platform.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void RegisterLogCallback (LogCallback handler) {
			logCallback = handler;
		}

		internal static void Log (string text) {
			Console.WriteLine (text);
			if (logCallback != null) logCallback (text, "", LogType.Log);
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("[device] open " + url);
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			Console.WriteLine ("[device] vibrate");
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// A real HTTP GET.
	public class WWW {
		static readonly HttpClient client = new HttpClient ();
		readonly Task<string> download;

		public WWW (string url) {
			download = client.GetStringAsync (url);
		}

		public bool isDone { get { return download.IsCompleted; } }
		public float progress { get { return isDone ? 1 : 0; } }
		public string text { get { return download.IsCompletedSuccessfully ? download.Result : ""; } }
		public string error { get { return download.IsFaulted ? download.Exception.InnerException.Message : null; } }

		// A frame lasts at most this long in real time while a coroutine waits for the download.
		internal bool Wait (int milliseconds) {
			((IAsyncResult)download).AsyncWaitHandle.WaitOne (milliseconds);
			return isDone;
		}
	}

	// Reaches the C# stand-in class whose full name is the Java class name, by reflection.
	public class AndroidJavaObject {
		readonly object target;
		readonly Type type;

		internal AndroidJavaObject (object target, Type type) {
			this.target = target;
			this.type = type;
		}

		public void Call (string methodName, params object[] args) {
			Engine.Invoke (type.GetMethod (methodName), target, args);
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return Wrap<T> (Engine.Invoke (type.GetMethod (methodName), null, args));
		}

		public T GetStatic<T> (string fieldName) {
			return Wrap<T> (type.GetField (fieldName).GetValue (null));
		}

		static T Wrap<T> (object value) {
			if (typeof (T) == typeof (AndroidJavaObject)) return (T)(object)new AndroidJavaObject (value, value.GetType ());
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (null, FindClass (className)) {
		}

		static Type FindClass (string className) {
			return AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).First (t => t != null);
		}
	}

	public class GUILayoutOption {
	}

	public static class GUILayout {
		// What Label drew in the last frame, for the host to show.
		public static readonly List<string> drawn = new List<string> ();

		public static Vector2 BeginScrollView (Vector2 scrollPosition, params GUILayoutOption[] options) {
			return scrollPosition;
		}

		public static void Label (string text, params GUILayoutOption[] options) {
			drawn.Add (text);
		}

		public static void EndScrollView () {
		}
	}

	// Kept in memory for the life of the program.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	// No sound is made; the source only keeps whether it plays.
	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void Pause () { isPlaying = false; }
	}

	public class Material {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class MeshRenderer : Component {
		public Material[] materials = { new Material () };
	}

	public class Animator : Behaviour {
	}

	public struct AnimatorStateInfo {
	}
}
