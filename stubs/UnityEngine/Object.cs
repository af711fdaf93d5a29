// Stand-in for the Unity engine, not the engine itself: the scene's objects and components,
// written from the calls that the game's scripts make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if (go != null) {
				go.destroyed = true;
				Engine.scene.Remove(go);
			} else {
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
			}
			Engine.StopCoroutinesOfInactive();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			if (value) Engine.AwakeActive(); else Engine.StopCoroutinesOfInactive();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy) Engine.Awake(b);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName, object value) { Send(methodName, value, false); }
		public void SendMessageUpwards(string methodName) { Send(methodName, null, true); }

		/// <summary>Calls the method on every behaviour of this object, and of each parent upwards.</summary>
		void Send(string methodName, object value, bool upwards) {
			bool received = false;
			for (Transform t = transform; t != null; t = upwards ? t.parent : null) {
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) received |= Engine.Call(b, methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object of that name; "a/b" finds b under a parent named a.</summary>
		public static GameObject Find(string name) {
			string[] path = name.Split('/');
			return Engine.scene.Find(go => go.activeInHierarchy && go.HasPath(path));
		}

		bool HasPath(string[] path) {
			Transform t = transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent) {
				if (t == null || t.name != path[i]) return false;
			}
			return true;
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.scene.Find(go => go.activeInHierarchy && go.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessageUpwards(string methodName) { gameObject.SendMessageUpwards(methodName); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}
}
