// Stand-in for Unity's Transform (not rebuilt): parent and children, with world position and
// rotation combined from the local ones. Scale does not move the children.
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		/// <summary>
		/// These are public fields here, where Unity has properties, so code here may set a single
		/// axis such as localPosition.x, which Unity's compiler rejects.
		/// </summary>
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Keeps the world position and rotation, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach (value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach (Transform newParent) {
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add (this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self) {
			if (relativeTo == Space.Self) {
				localRotation = localRotation * Quaternion.Euler (eulers);
			} else {
				rotation = Quaternion.Euler (eulers) * rotation;
			}
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}

		// A child by name or path ("A/B"), active or not.
		public Transform Find (string path) {
			Transform found = this;
			foreach (string part in path.Split ('/')) {
				found = found.children.Find (child => child.name == part);
				if (found == null) return null;
			}
			return found;
		}
	}
}
