// Stand-in for the Unity engine's built-in components and assets: camera, animation, audio,
// renderer, collider, clips, textures and text assets. They keep their state and play nothing.
namespace UnityEngine {
	public class Camera : Behaviour {
		/// <summary>The first enabled camera of the scene tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.SceneObjects()) {
					Camera camera = go.GetComponent<Camera>();
					if (camera && camera.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return camera;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }
	}

	/// <summary>Plays its clip until stopped.</summary>
	public class Animation : Behaviour {
		public AnimationClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Plays its clip, looped or for the clip's length; a one-shot plays beside it for its length.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		float m_Played;
		float m_OneShotLeft;
		/// <summary>The one-shot clip sounding now (not Unity's).</summary>
		public AudioClip oneShotClip;

		public void Play() {
			isPlaying = clip != null;
			m_Played = 0f;
		}

		public void Pause() { isPlaying = false; }

		public void Stop() {
			isPlaying = false;
			oneShotClip = null;
		}

		public void PlayOneShot(AudioClip oneShot) {
			oneShotClip = oneShot;
			m_OneShotLeft = oneShot.length;
		}

		void Update() {
			m_Played += Time.deltaTime;
			if (isPlaying && !loop && m_Played >= clip.length) isPlaying = false;
			m_OneShotLeft -= Time.deltaTime;
			if (m_OneShotLeft <= 0f) oneShotClip = null;
		}
	}

	public class Renderer : Component {
		Material m_Material;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material {
			get {
				if (m_Material == null) m_Material = new Material();
				return m_Material;
			}
		}

		internal override void Reset() { m_Material = null; }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class AudioClip : Object {
		public float length = 1f;
	}

	public class AnimationClip : Object { }

	public class Texture : Object { }

	public class TextAsset : Object {
		public string text;
	}
}
