// Stand-in for Unity's physics (not rebuilt): rigid bodies that fall and move by their velocity,
// box colliders centred on their transform and sized by its localScale, rays and trigger entries.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component {
		/// <summary>
		/// This is a field here, so Step can change velocity.y in place. Unity's property returns a
		/// copy, and its compiler rejects such an assignment.
		/// </summary>
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;

		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += force;
		}

		// Only the change of velocity is simulated; the bodies do not spin.
		public void AddForceAtPosition (Vector3 force, Vector3 position, ForceMode mode) {
			velocity += force;
		}
	}

	public class Collider : Component {
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - Half; } }
		internal Vector3 max { get { return transform.position + Half; } }
		Vector3 Half {
			get { Vector3 s = transform.localScale; return new Vector3 (Mathf.Abs (s.x), Mathf.Abs (s.y), Mathf.Abs (s.z)) * 0.5f; }
		}

		internal bool Overlaps (Collider other) {
			for (int i = 0; i < 3; i++) {
				if (min[i] >= other.max[i] || other.min[i] >= max[i]) return false;
			}
			return true;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics {
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();

		// The nearest box that the ray enters within maxDistance; a box holding the origin is passed over.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Live<Collider> ()) {
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++) {
					inside &= origin[i] > c.min[i] && origin[i] < c.max[i];
					if (Mathf.Abs (d[i]) < 1e-6f) {
						if (origin[i] < c.min[i] || origin[i] > c.max[i]) near = far + 1;
						continue;
					}
					float t1 = (c.min[i] - origin[i]) / d[i], t2 = (c.max[i] - origin[i]) / d[i];
					near = Mathf.Max (near, Mathf.Min (t1, t2));
					far = Mathf.Min (far, Mathf.Max (t1, t2));
				}
				if (inside || near > far || (hitInfo.collider != null && near >= hitInfo.distance)) continue;
				hitInfo.collider = c;
				hitInfo.distance = near;
				hitInfo.point = origin + d * near;
			}
			return hitInfo.collider != null;
		}

		internal static void Step (float dt) {
			foreach (Rigidbody body in Engine.Live<Rigidbody> ()) {
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity.y -= 9.81f * dt;
				body.position += body.velocity * dt;
			}
			List<Collider> colliders = new List<Collider> (Engine.Live<Collider> ());
			List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Unlike Unity, a pair counts here with no Rigidbody on either side, solid
					// boxes pass through each other with no collision message, and only
					// OnTriggerEnter is sent, never Stay or Exit.
					if ((a.isTrigger || b.isTrigger) && a.Overlaps (b)) now.Add (new KeyValuePair<Collider, Collider> (a, b));
				}
			}
			List<KeyValuePair<Collider, Collider>> entered = now.FindAll (pair => !touching.Contains (pair));
			touching.Clear ();
			touching.UnionWith (now);
			foreach (KeyValuePair<Collider, Collider> pair in entered) {
				Engine.Message (pair.Key.gameObject, "OnTriggerEnter", pair.Value);
				Engine.Message (pair.Value.gameObject, "OnTriggerEnter", pair.Key);
			}
		}
	}
}
