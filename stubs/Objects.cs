// Stand-in for the Unity engine (UnityEngine.dll): objects, components and the scene tree, only the
// members this game's scripts call. Nothing is drawn; positions add up along the parents, while
// rotation and scale are kept as set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string m_Name;
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.m_Destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Destroys at once: OnDisable runs and the object leaves the scene.</summary>
		public static void Destroy(Object obj) {
			// Unity instead delays the actual destruction until after the current Update loop.
			if (obj is GameObject) {
				GameObject go = (GameObject)obj;
				Engine.Disable(go);
				go.MarkDestroyed();
				go.transform.parent = null;
			} else if (obj is Component) {
				Component c = (Component)obj;
				if (c is Behaviour) Engine.Disable((Behaviour)c);
				c.gameObject.m_Components.Remove(c);
				c.m_Destroyed = true;
			}
		}

		/// <summary>Clones a GameObject with its children and components; fields that pointed into
		/// the original now point at the clone's own objects.</summary>
		public static Object Instantiate(Object original) {
			// Only a GameObject can be cloned here, and any other Object fails this cast, unlike
			// Unity, whose Instantiate also copies components and assets.
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneTree(map);
			clone.name = source.name + "(Clone)";
			foreach (Object copy in map.Values) {
				for (Type type = copy.GetType(); type.Assembly != typeof(Object).Assembly || type.Namespace != "UnityEngine"; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						field.SetValue(copy, Remap(field.GetValue(copy), map));
					}
				}
			}
			Engine.Awaken(clone);
			return clone;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped)) return mapped;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object {
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.Roots.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeInHierarchy {
			get { return m_Active && !m_Destroyed && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unlike Unity, which runs Awake and OnEnable inside AddComponent on an active object,
		/// this stub leaves them to the next Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.m_GameObject = this;
			m_Components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in m_Components) if (c is T) return (T)c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in m_Components) if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		/// <summary>Finds an active object of the scene by name.</summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.SceneObjects()) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public void SetActiveRecursively(bool state) {
			if (!state) Engine.Disable(this);
			SetActiveTree(state);
			if (state) Engine.Awaken(this);
		}

		void SetActiveTree(bool state) {
			m_Active = state;
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.SetActiveTree(state);
		}

		/// <summary>Calls the named method, private ones too, on every component that has it; text
		/// arguments are read as the method's parameter types, and an IEnumerator method starts as a
		/// coroutine.</summary>
		public void SendMessage(string methodName, params object[] args) {
			bool received = false;
			foreach (Component c in m_Components.ToArray()) {
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				ParameterInfo[] parameters = method == null ? null : method.GetParameters();
				if (method == null || parameters.Length != args.Length) continue;
				object[] values = new object[args.Length];
				for (int i = 0; i < args.Length; i++) {
					Type type = parameters[i].ParameterType;
					values[i] = !(args[i] is string) || type == typeof(string) ? args[i]
						: type.IsEnum ? Enum.Parse(type, (string)args[i]) : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
				}
				object result = method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, values, null);
				if (result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
				received = true;
			}
			// A missing receiver throws here; Unity's SendMessage by default only logs an error.
			if (!received) throw new MissingMethodException(name + " has no receiver for " + methodName + " with " + args.Length + " argument(s)");
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map) {
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.m_Active = m_Active;
			clone.m_Components.Clear();
			foreach (Component c in m_Components) {
				Component copy = (Component)c.Copy();
				copy.m_GameObject = clone;
				copy.Reset();
				clone.m_Components.Add(copy);
				map[c] = copy;
			}
			map[this] = clone;
			foreach (Transform child in transform.m_Children) child.gameObject.CloneTree(map).transform.parent = clone.transform;
			return clone;
		}

		internal void MarkDestroyed() {
			m_Destroyed = true;
			foreach (Component c in m_Components) c.m_Destroyed = true;
			foreach (Transform child in transform.m_Children) child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object {
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }

		/// <summary>This object's and its active children's components of type T.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Tree(m_GameObject)) {
				if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}

		internal virtual void Reset() { }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool m_Awoken, m_Live, m_Started;

		internal override void Reset() { m_Awoken = m_Live = m_Started = false; }
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component {
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return m_Parent; }
			set {
				if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
				else Engine.Roots.Remove(gameObject);
				// Only the link changes and localPosition is kept, so the world position moves;
				// Unity's parent setter keeps the world position instead.
				m_Parent = value;
				if ((object)value != null) value.m_Children.Add(this);
				else if (!m_Destroyed) Engine.Roots.Add(gameObject);
			}
		}

		public Vector3 position {
			get { return (object)m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = (object)m_Parent == null ? value : value - m_Parent.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		/// <summary>
		/// Only direct children with the exact name match; Unity's Find also accepts a
		/// slash-separated path.
		/// </summary>
		public Transform FindChild(string name) {
			foreach (Transform child in m_Children) if (child.name == name) return child;
			return null;
		}

		internal override void Reset() { m_Parent = null; m_Children = new List<Transform>(); }
	}
}
