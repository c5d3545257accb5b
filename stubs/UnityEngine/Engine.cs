// Stand-in for the Unity engine, which can't be had here: the scene objects and components that src/ calls,
// and Host, the host's part that Unity plays (adding components, running frames with the keys held).
// Nothing is rendered; what the scripts set stays readable.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// A copy of the object, without its components, at the position.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			copy.transform.position = position;
			return copy;
		}

		public override string ToString () {
			return name;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (activeSelf) c.Call("Awake");
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method of that name on every component that has it, as physics does with OnTriggerEnter.
		public void SendMessage (string methodName, object value) {
			foreach (var c in components.ToList()) c.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}

		internal void Call (string method, params object[] args) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		readonly List<(string method, float due, float rate)> invokes = new List<(string, float, float)>();

		// Calls the method at time seconds from now, then every repeatRate seconds, on the host's clock.
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			invokes.Add((methodName, Time.timeSinceLevelLoad + time, repeatRate));
		}

		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, float.PositiveInfinity);
		}

		internal void RunInvokes () {
			for (int i = 0; i < invokes.Count; i++) {
				while (invokes[i].due <= Time.timeSinceLevelLoad) {
					Call(invokes[i].method);
					invokes[i] = (invokes[i].method, invokes[i].due + invokes[i].rate, invokes[i].rate);
				}
			}
		}
	}

	// The host's part: Unity's player loop, driven by hand.
	public static class Host {
		public static readonly List<GameObject> objects = new List<GameObject>();

		// Empties the scene and resets input, clock and what the application was asked, as a new level does.
		public static void Reset () {
			objects.Clear();
			Input.Set();
			Input.Set();
			Time.timeSinceLevelLoad = 0;
			Application.quitAsked = false;
			Application.levelAsked = -1;
		}

		// One frame of the given seconds with these keys held (KeyCode.Mouse0 for the left mouse button):
		// Start for scripts not started yet, then Update, then the invokes that have come due.
		public static void Frame (float seconds, params KeyCode[] held) {
			Time.timeSinceLevelLoad += seconds;
			Input.Set(held);
			var scripts = objects.ToList().Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => s.enabled && !s.started)) {
				s.started = true;
				s.Call("Start");
			}
			foreach (var s in scripts.Where(s => s.enabled && s.gameObject.activeSelf)) s.Call("Update");
			foreach (var s in scripts.Where(s => s.enabled)) s.RunInvokes();
		}
	}
}
