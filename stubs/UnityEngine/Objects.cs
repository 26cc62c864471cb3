// Stands in for Unity: game objects, their components and transforms.
using System.Collections.Generic;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component, IEnumerable<Transform> {
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			// localPosition is kept, so the world position moves with the new parent. Unity's
			// setter keeps the world position and changes the local one.
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		internal Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		internal Vector3 TransformPoint (Vector3 p) {
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				}
				else {
					Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
					Vector3 s = parent.lossyScale;
					localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
				}
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		public void Rotate (Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.Look(target.position - position);
		}

		public IEnumerator<Transform> GetEnumerator () {
			return children.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () {
			return GetEnumerator();
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject o in Host.objects) {
					if (o.tag == "MainCamera" && o.activeInHierarchy) {
						// Takes the first active object tagged MainCamera and gives null if it has
						// no Camera, even when a later tagged object has one. Unity gives the
						// first enabled tagged Camera.
						return o.GetComponent<Camera>();
					}
				}
				return null;
			}
		}
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	// Art is blank: a material is a name only
	public class Material {
		public string name;

		public Material (string name) {
			this.name = name;
		}
	}

	public class Animation : Behaviour {
		internal string playing;

		public void Play (string name) {
			playing = name;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	// A bare marker: a pair of colliders sends trigger messages only when one of them has it
	public class Rigidbody : Component {
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1, 1, 1);

		// Axis-aligned bounds in the world
		internal void Bounds (out Vector3 min, out Vector3 max) {
			// The extent ignores the transform's rotation, unlike Unity, whose box collider turns
			// with its object.
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
			s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			min = c - s;
			max = c + s;
		}
	}
}
