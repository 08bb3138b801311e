// Stand-in for the Unity engine's player loop, and the host's handle on it (Engine is not Unity's):
// the scene's roots, fixed-step frames that call Awake, OnEnable, Start, Update, LateUpdate and
// OnDisable in Unity's order, and coroutines waiting on null, WaitForSeconds or WaitForEndOfFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float Step = 1f / 30f;
		/// <summary>The scene's root objects; prefabs and other assets are not among them.</summary>
		public static readonly List<GameObject> Roots = new List<GameObject>();
		public static bool QuitRequested;
		internal static readonly HashSet<KeyCode> m_Keys = new HashSet<KeyCode>();
		static readonly List<Routine> m_Routines = new List<Routine>();
		static int m_Frame;

		class Routine {
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public int Frame;
			public float ResumeAt;
			public bool EndOfFrame;
		}

		public static void Reset() {
			Roots.Clear();
			m_Routines.Clear();
			m_Keys.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			QuitRequested = false;
		}

		/// <summary>Takes an object out of the scene: it becomes an asset that runs nothing.</summary>
		public static GameObject Prefab(GameObject go) {
			Roots.Remove(go);
			return go;
		}

		/// <summary>Holds a key down for the next frame.</summary>
		public static void PressKey(KeyCode key) { m_Keys.Add(key); }

		public static void Run(float seconds) {
			for (float t = 0f; t < seconds - Step / 2f; t += Step) Frame();
		}

		public static void Frame() {
			m_Frame++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject root in Roots.ToArray()) Awaken(root);
			foreach (Behaviour b in Live()) {
				if (!b.m_Started && b.m_Live) {
					b.m_Started = true;
					Call(b, "Start");
				}
			}
			foreach (Behaviour b in Live()) if (b.m_Live && b.enabled) Call(b, "Update");
			RunRoutines(false);
			foreach (Behaviour b in Live()) if (b.m_Live && b.enabled) Call(b, "LateUpdate");
			RunRoutines(true);
			m_Keys.Clear();
		}

		internal static IEnumerable<GameObject> Tree(GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.m_Children.ToArray()) {
				foreach (GameObject inner in Tree(child.gameObject)) yield return inner;
			}
		}

		internal static List<GameObject> SceneObjects() {
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in Roots.ToArray()) all.AddRange(Tree(root));
			return all;
		}

		static List<Behaviour> Live() {
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in SceneObjects()) {
				if (go.activeInHierarchy) live.AddRange(go.GetComponents<Behaviour>());
			}
			return live;
		}

		/// <summary>Runs Awake, then OnEnable, on the active behaviours of a scene object's tree
		/// that have not had them.</summary>
		internal static void Awaken(GameObject go) {
			GameObject root = go;
			while ((object)root.transform.parent != null) root = root.transform.parent.gameObject;
			if (!Roots.Contains(root)) return;
			foreach (GameObject inner in Tree(go)) {
				foreach (Behaviour b in inner.GetComponents<Behaviour>()) {
					if (!inner.activeInHierarchy || b.m_Destroyed) continue;
					if (!b.m_Awoken) {
						b.m_Awoken = true;
						Call(b, "Awake");
					}
					if (b.enabled && !b.m_Live && inner.activeInHierarchy) {
						b.m_Live = true;
						Call(b, "OnEnable");
					}
				}
			}
		}

		internal static void Disable(GameObject go) {
			foreach (GameObject inner in Tree(go)) {
				foreach (Behaviour b in inner.GetComponents<Behaviour>()) Disable(b);
			}
		}

		internal static void Disable(Behaviour b) {
			if (!b.m_Live) return;
			b.m_Live = false;
			Call(b, "OnDisable");
		}

		/// <summary>Calls a message as Unity does: a script's exception is logged and the frame goes on.</summary>
		static void Call(Behaviour b, string message) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) return;
			try {
				object result = method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
				if (result is IEnumerator) StartCoroutine((MonoBehaviour)b, (IEnumerator)result);
			} catch (Exception e) {
				Debug.LogError(b.GetType().Name + "." + message + ": " + e);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Advance(new Routine { Owner = owner, Body = body });
		}

		static void Advance(Routine routine) {
			if (!routine.Body.MoveNext()) return;
			object wait = routine.Body.Current;
			routine.Frame = m_Frame;
			routine.EndOfFrame = wait is WaitForEndOfFrame;
			routine.ResumeAt = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).m_Seconds : 0f;
			m_Routines.Add(routine);
		}

		/// <summary>Resumes the coroutines whose wait is over; those of an object no longer active stop.</summary>
		static void RunRoutines(bool endOfFrame) {
			foreach (Routine routine in m_Routines.ToArray()) {
				if (routine.EndOfFrame != endOfFrame || (!endOfFrame && routine.Frame == m_Frame) || routine.ResumeAt > Time.time + 0.0001f) continue;
				m_Routines.Remove(routine);
				if (!routine.Owner || !routine.Owner.gameObject.activeInHierarchy) continue;
				try {
					Advance(routine);
				} catch (Exception e) {
					Debug.LogError(routine.Owner.GetType().Name + " coroutine: " + e);
				}
			}
		}
	}
}
