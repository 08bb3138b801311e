using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs and the start's scene after its first second.</summary>
public abstract class SceneTest {
	protected SceneTest() {
		PlayerPrefs.DeleteAll();
		Scene.Load();
	}

	protected static GameManager Game { get { return GameManager.Instance; } }
	protected static GameAudioControler Audio { get { return Game.GameAudioManager; } }

	/// <summary>Plays each line as the start does, one second apiece.</summary>
	protected static void Play(params string[] lines) {
		foreach (string line in lines) Scene.Run(line);
	}

	protected static GameObject Shown(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Shown(name).GetComponent<UILabel>().text; }
	protected static int Saved(string key) { return PlayerPrefsX.GetIntArray(key)[0]; }

	/// <summary>The one GUI group on screen.</summary>
	protected static string Group() {
		Transform root = Shown("UIRoot").transform;
		return Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name).Single(name => name.EndsWith("_Group"));
	}
}
