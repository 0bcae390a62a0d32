// Stand-in for the Unity engine: the scene's objects, their components and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		// A copy of a GameObject, with copies of its components, in the scene.
		public static Object Instantiate(Object original) {
			GameObject o = (GameObject)original;
			GameObject copy = new GameObject ();
			copy.tag = o.tag;
			copy.layer = o.layer;
			copy.transform.position = o.transform.position;
			foreach (Component c in o.components) {
				if (!(c is Transform)) {
					Component clone = (Component)c.MemberwiseClone ();
					clone.gameObject = copy;
					copy.components.Add (clone);
				}
			}
			return copy;
		}
		/// <summary>
		/// Removes a GameObject from the scene at once and ignores a component; Unity delays
		/// destruction to the end of the frame and destroys a component passed in.
		/// </summary>
		public static void Destroy(Object obj) {
			Host.scene.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		public GameObject() {
			transform = AddComponent<Transform> ();
			Host.scene.Add (this);
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.scene.FirstOrDefault (g => g.tag == tag);
		}
		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag (tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	// Positions are in world space; children move with their parent.
	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A plain sum without wrapping, so Rotate can read -90 where Unity gives 270.
		/// </summary>
		public Vector3 eulerAngles;
		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 change = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) {
					child.position += change;
				}
			}
		}
		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}
		public void SetParent(Transform p, bool worldPositionStays) {
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			if (!worldPositionStays && p != null) {
				position = p.position + position;
			}
			parentTransform = p;
			if (p != null) {
				p.children.Add (this);
			}
		}
		public Transform GetChild(int index) {
			return children [index];
		}
		public void Rotate(Vector3 eulers) {
			eulerAngles += eulers;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Canvas : Behaviour {
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}
}
