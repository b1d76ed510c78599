// Stand-in for the Unity engine's objects: only the members that src/ and the host call; the running level lives in Level.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy (original as GameObject ?? ((Component)original).gameObject, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Level.roots.Add (copy);
			return original is GameObject ? copy : copy.transform;
		}

		static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, activeSelf = original.activeSelf };
			if (parent != null) {
				copy.transform.parent = parent;
			}
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component component in original.components) {
				Component clone = component.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform);
			}
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// Takes only a game object here and fails on a component, where Unity also destroys
			// components.
			Level.destroyed.Add ((GameObject)obj);
		}

		static bool Alive (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return Alive (a) && Alive (b) ? ReferenceEquals (a, b) : Alive (a) == Alive (b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		internal Component Clone ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;
	}

	public class Transform : Component
	{
		Transform up;
		public readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return up; }
			// Does not leave the old parent's list of children and cannot take null, where Unity
			// moves the transform and unparents it on null.
			set { up = value; value.children.Add (this); }
		}

		public Vector3 position {
			// Adds positions only, ignoring the parents' rotation and scale that Unity applies.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform = new Transform ();
		public readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform.gameObject = this;
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Level.Objects ().FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public static class Level
	{
		public static List<GameObject> roots = new List<GameObject> ();
		public static List<GameObject> destroyed = new List<GameObject> ();
		public static int next = -1;

		public static IEnumerable<GameObject> Walk (GameObject obj)
		{
			yield return obj;
			foreach (Transform child in obj.transform.children) {
				foreach (GameObject o in Walk (child.gameObject)) {
					yield return o;
				}
			}
		}

		public static IEnumerable<GameObject> Objects ()
		{
			return roots.SelectMany (Walk);
		}
	}
}
