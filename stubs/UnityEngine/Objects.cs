// Stand-in for the Unity engine (not the engine itself): objects, components and the scripts' base class.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		private string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>Clones a GameObject with its components into the running scene.</summary>
		public static Object Instantiate (Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)", false);
			foreach (Component component in source.components) {
				copy.Attach (component.CloneFor (copy));
			}
			Engine.Add (copy);
			return copy;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();

		/// <summary>Creates the object in the scene being built or run.</summary>
		public GameObject (string name) : this (name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			if (inScene) {
				AddComponent<Transform> ();
				Engine.Add (this);
			}
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Transform transform {
			get { return GetComponent<Transform> (); }
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			Attach (component);
			return component;
		}

		internal void Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return gameObject.GetComponent<AudioSource> (); }
		}

		internal Component CloneFor (GameObject copy) {
			Component clone = (Component)MemberwiseClone ();
			clone.gameObject = copy;
			return clone;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion rotation;
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Debug.Log (message);
		}

		/// <summary>Runs the routine to its first yield now, the rest from the frame loop.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (routine);
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public int sortingOrder;
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}

	public class Camera : Component {
		public Rect rect = new Rect (0f, 0f, 1f, 1f);
	}

	/// <summary>No sound is played: each Play is counted.</summary>
	public class AudioSource : Component {
		public float pitch = 1f;
		public int plays;

		public void Play () {
			plays++;
		}
	}

	/// <summary>A trigger sends OnTriggerEnter when another collider's object moves into its box (size, centred on its object).</summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}
}
