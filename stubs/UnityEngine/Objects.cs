// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): plain objects in a list of live ones, with messages sent by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string m_name;
		internal bool destroyed;

		/// <summary>A component's name is its GameObject's.</summary>
		public string name {
			get { return this is Component c ? c.gameObject.name : m_name; }
			set { m_name = value; }
		}

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { if (obj) Engine.pendingDestroys.Add(obj); }

		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keptOnLoad = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				Engine.Woken(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool keptOnLoad;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Created(this);
		}

		public GameObject gameObject { get { return this; } }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Woken(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) Engine.Send(c, methodName, value);
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.live) if (go.name == name && !go.destroyed) return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int startFrame;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine co = new Coroutine { owner = this, routine = routine, startFrame = Engine.frame };
			if (Engine.Step(co)) Engine.coroutines.Add(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = Engine.Method(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate(Vector3 axis, float angle) {
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			float pitch = -(float)(Math.Atan2(d.y, flat) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}

		internal GameObject root {
			get { Transform t = this; while (t.parent != null) t = t.parent; return t.gameObject; }
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public enum TransparencySortMode { Orthographic }

	public class Camera : Behaviour {
		public TransparencySortMode transparencySortMode;
	}

	public class Collider : Component { }

	public class Collision {
		public Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
	}

	public class UnityException : Exception { }

	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
