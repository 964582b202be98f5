// Stand-in for Unity's scene objects: GameObject, Component, Behaviour and Transform. The scenes
// are not part of the project, so an object the scripts look up that is not there yet is made on
// the spot as a blank, active object, and GetComponent adds a blank component the object lacks:
// a blank placeholder for what the scene held.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class GameObject {

		public string name;
		public string tag = "Untagged";
		public GameObject parent;
		public List<GameObject> children = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		bool active = true;

		// A new object stands at the root of the loaded scene.
		public GameObject (string name) {
			this.name = name;
			AddComponent (typeof (Transform));
			Engine.Roots.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return GetComponent<Transform> (); } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (parent == null || parent.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}

		public Component AddComponent (Type type) {
			Component component = (Component) Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public Component GetComponent (Type type) {
			foreach (Component component in components)
				if (type.IsInstanceOfType (component))
					return component;
			return AddComponent (type);
		}

		public T GetComponent<T> () where T : Component {
			return (T) GetComponent (typeof (T));
		}

		// A path with "/" starts at a root object that must be active; below it a child is found
		// whatever its own state. A plain name finds an active object of that name anywhere.
		// Where the object is there but these rules hide it, the answer is null.
		public static GameObject Find (string name) {
			string[] path = name.Split ('/');
			if (path.Length == 1) {
				List<GameObject> named = All ().FindAll (o => o.name == name);
				if (named.Count == 0)
					return new GameObject (name);
				return named.Find (o => o.activeInHierarchy);
			}
			List<GameObject> roots = Engine.Roots.FindAll (o => o.name == path [0]);
			GameObject found = roots.Count == 0 ? new GameObject (path [0]) : roots.Find (o => o.activeSelf);
			for (int i = 1; i < path.Length && found != null; i++) {
				GameObject child = found.children.Find (o => o.name == path [i]);
				if (child == null) {
					child = new GameObject (path [i]);
					Engine.Roots.Remove (child);
					child.parent = found;
					found.children.Add (child);
				}
				found = child;
			}
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return All ().FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		// Every object of the loaded scene, parents before their children.
		static List<GameObject> All () {
			List<GameObject> all = new List<GameObject> ();
			foreach (GameObject root in Engine.Roots)
				root.Collect (all);
			return all;
		}

		void Collect (List<GameObject> all) {
			all.Add (this);
			foreach (GameObject child in children)
				child.Collect (all);
		}
	}

	public class Component {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class Transform : Component {

		public Vector3 position;

		public void Translate (Vector3 translation) {
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}
}
