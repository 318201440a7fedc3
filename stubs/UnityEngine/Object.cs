// Stand-in for the Unity engine: objects, components and behaviours, only as far as the game's scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Each new GameObject gets a Transform and joins Engine.objects, which the frame loop scans.
	/// </summary>
	public class Object {
		public string name;

		// Unity lets an object stand for a bool: true while it exists.
		public static implicit operator bool (Object o) {
			// Only null is false here; in Unity a destroyed object is false too.
			return !ReferenceEquals (o, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) {
			Console.Error.WriteLine (message);
		}

		public void Invoke (string methodName, float time) {
			Engine.Queue (this, methodName, time);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			return component;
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
}
