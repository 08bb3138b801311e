// Stand-in for the Unity engine's static services and value types: resources, player prefs, time,
// input, application, debug log, maths, vectors, yield instructions and inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		public static Object Load(string path) { return Load(path, null); }

		/// <summary>Reads the asset shipped under Resources/ beside the build: .xml and .txt files
		/// load as text assets and .png files as textures; art that is not shipped loads as a blank
		/// placeholder GameObject. Returns null when the asset is not of the asked type.</summary>
		public static Object Load(string path, Type type) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			string extension = files.Length > 0 ? Path.GetExtension(files[0]) : "";
			Object asset;
			if (extension == ".xml" || extension == ".txt") asset = new TextAsset { text = File.ReadAllText(files[0]) };
			else if (extension == ".png") asset = new Texture();
			else asset = Engine.Prefab(new GameObject(""));
			asset.name = Path.GetFileName(path);
			return type == null || type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	/// <summary>Keeps to a file beside the build, written on every change, so a later start sees the saves.</summary>
	public static class PlayerPrefs {
		public static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> m_Values;

		static Dictionary<string, string> Values() {
			if (m_Values == null) {
				m_Values = new Dictionary<string, string>();
				if (File.Exists(FilePath)) {
					foreach (string line in File.ReadAllLines(FilePath)) {
						int split = line.IndexOf('=');
						m_Values[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
			}
			return m_Values;
		}

		static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values()) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static string GetString(string key) {
			string value;
			return Values().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			Values()[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Values().Clear();
			Save();
		}
	}

	/// <summary>There is no physics engine here: collisions are neither run nor ignored.</summary>
	public static class Physics {
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
	}

	public static class LayerMask {
		/// <summary>Unity's built-in layers, then the layers this project's scripts name.</summary>
		static readonly string[] m_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Road", "RoadHall", "Barrier" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(m_Layers, layerName); }
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
	}

	public static class Application {
		public static void Quit() { Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public enum KeyCode {
		Escape = 27,
		Menu = 319,
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.m_Keys.Contains(key); }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp01(float f) { return Math.Clamp(f, 0f, 1f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Random {
		static readonly System.Random m_Random = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max) { return m_Random.Next(min, max); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	/// <summary>A rotation kept as its Euler angles.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public class WaitForSeconds {
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
