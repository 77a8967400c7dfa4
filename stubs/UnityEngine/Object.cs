// Stand-in for the Unity engine (not rebuilt): objects, components and the messages that the
// player loop sends them, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Only this conversion notices Destroy. == is not overloaded here, so a destroyed object
		/// still compares unequal to null, where Unity's == reports it as null.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static void DontDestroyOnLoad (Object target) {
			// There is one scene and it is never unloaded.
		}

		/// <summary>
		/// The cast makes a Component argument throw InvalidCastException, where Unity's Destroy
		/// removes just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = (GameObject)obj;
			go.transform.Attach (null);
			Engine.Remove (go);
		}

		// Copies the object with its children and components; references between parts of the
		// original are pointed at the copy's own parts.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Clone (source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values) {
				if (o is Component && !(o is Transform)) Remap ((Component)o, map);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			return map[original];
		}

		static GameObject Clone (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject (source.name);
			go.tag = source.tag;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.Attach (parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones included,
				// while Unity's Instantiate copies only serialized fields.
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = go;
				copy.awoken = copy.onEnabled = copy.started = false;
				go.components.Add (copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) Clone (child.gameObject, go.transform, map);
			return go;
		}

		static void Remap (Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (c);
					Object target;
					if (value is Object && map.TryGetValue ((Object)value, out target)) {
						f.SetValue (c, target);
					} else if (value is Object[]) {
						Object[] items = (Object[])((Object[])value).Clone ();
						for (int i = 0; i < items.Length; i++) {
							if (items[i] != null && map.TryGetValue (items[i], out target)) items[i] = target;
						}
						f.SetValue (c, items);
					}
				}
			}
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		// A prefab: an asset kept out of the scene until it is instantiated.
		internal bool asset;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.asset; } }

		public void SetActive (bool value) {
			if (active == value) return;
			active = value;
			if (value) Engine.Wake (this); else Engine.Sleep (this);
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T) return (T)(object)c;
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			Engine.Wake (this);
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			if (!Engine.Message (this, methodName, value)) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return Engine.Search (name, true);
		}

		public static GameObject FindWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// An unknown tag gives an empty array here, and null from FindWithTag, while Unity throws
		/// UnityException for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (go => go.tag == tag && go.inScene && go.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, onEnabled, started;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field here: setting it runs no OnEnable or OnDisable, as Unity's
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Debug.Log (message);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine (this, routine);
		}

		public void Invoke (string methodName, float time) {
			Engine.Later (this, methodName, time);
		}
	}

	public class HideInInspector : Attribute {
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}
