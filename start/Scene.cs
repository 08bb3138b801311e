// The host's part: builds the scene the Unity editor would hold for the game's scripts, delivers
// typed lines to it as touches and keys, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Scene {
	/// <summary>Builds the scene, runs its first second and returns the screen.</summary>
	public static string Load() {
		// Clears the roots, coroutines, held keys and clock; it must come before every new
		// GameObject, since each constructor adds itself to Engine.Roots and a later Reset would
		// drop it from the scene.
		Engine.Reset();
		// Camera.main returns only an enabled, active camera on an object tagged MainCamera.
		GameObject camera = new GameObject("MainCamera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0f, 3.035f, 0f);
		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>().clip = new AnimationClip { name = "CameraMenu" };
		// Nothing added here runs yet: AddComponent calls no Awake, so all of Load's wiring is in
		// place before the first frame of Engine.Run gives each live script its Awake, OnEnable
		// and Start.
		GameManager game = camera.AddComponent<GameManager>();
		GameGUIControler gui = game.GameGUIManager = camera.AddComponent<GameGUIControler>();
		GameAudioControler audio = game.GameAudioManager = camera.AddComponent<GameAudioControler>();
		camera.AddComponent<CemaraFollow>();

		// Every AudioSource field gets a source of its name, every AudioClip field a clip of its name.
		List<AudioSource> sources = new List<AudioSource>();
		foreach (FieldInfo field in typeof(GameAudioControler).GetFields()) {
			// Add makes a child of the camera named after the field, and Set stores it in that
			// field and passes it on to the list, so AllAudioSources keeps the field order.
			if (field.FieldType == typeof(AudioSource)) sources.Add(Set(audio, field.Name, Add<AudioSource>(camera, field.Name)));
			if (field.FieldType == typeof(AudioClip)) field.SetValue(audio, Clip(field.Name));
		}
		audio.AllAudioSources = sources.ToArray();
		// Without loop, the stub's AudioSource stops once it has played for its clip's length, and
		// Clip makes every clip 1.5 seconds long.
		audio.BackGroundSource.loop = true;
		// Array fields fail the exact AudioSource and AudioClip type checks above, so they are
		// filled here by hand.
		audio.BackGroundClip = new[] { Clip("MenuMusic"), Clip("RaceMusic") };
		audio.OilBombClips = new[] { Clip("OilBomb1"), Clip("OilBomb2") };

		GameObject roads = new GameObject("Roads");
		// Set reaches the field even if it is private. The start piece becomes a prefab outside
		// Roots, so it runs and shows nothing until RoadManager.InitRoads clones it under Roads
		// and gives the clone back the name Road_Start.
		Set(game, "m_RoadManager", roads.AddComponent<RoadManager>()).StartRoad = Engine.Prefab(new GameObject("Road_Start"));

		game.PropKey = new[] { "PropPetrolTank", "PropWheel", "PropThruster", "PropEngine", "PropGun" };
		game.PlayerCoinKey = "PlayerCoin";
		game.PlayerGamePlayCountKey = "PlayCount";
		game.GameActiveKey = "GameActive";
		game.GameNitrogenKey = "Nitrogen";
		game.GameNitrogenGiftKey = "NitrogenGift";

		GameObject uiRoot = new GameObject("UIRoot");
		gui.GUIParent = Set(game, "GUIParent", uiRoot.transform);
		// Each group is a prefab, so its scripts wake only on a clone: Instantiate calls Awaken on
		// the clone, and Start (CompleteGUIManager reading ResultInfo, say) comes in a later Start
		// pass of Engine.Frame.
		gui.GUIObjects = new[] { Prefab("Start_Group"), ShopGroup(), Prefab("Playing_Group"), PauseGroup(), CompleteGroup(), Prefab("Exit_Group"),
			HitGroup("ZombieHitAchievement"), HitGroup("BarrierHitAchievement"), GuideGroup(), Prefab("BuyCoin_Group"), Prefab("About_Group"), Prefab("Help_Group") };
		gui.GUIObjects[2].AddComponent<PlayingGUIManager>();

		game.AllPlayers = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Each car is a prefab with its own GunParent and TuijinParent children and four
			// wheels. Torque rises by 50 per car, so cars 0 to 3 get 100, 150, 200 and 250.
			GameObject car = game.AllPlayers[i] = Prefab("Car" + i);
			CarManager manager = car.AddComponent<CarManager>();
			manager.MaxHP = 100;
			manager.MaxTorque = 100f + 50f * i;
			manager.Gun_Parent = Add<Transform>(car, "GunParent");
			manager.Tuijin_Parent = Add<Transform>(car, "TuijinParent");
			manager.WheelRenders = Wheels(car);
		}

		// The garage's display: car n sits at x = 3n, so the row at -3n centres it.
		game.CarShow = new GameObject("CarShow");
		CarShow show = game.CarShow.AddComponent<CarShow>();
		GameObject row = Add<Transform>(game.CarShow, "Car").gameObject;
		show.CarRotateColliders = new Collider[4];
		show.CarProps = new CarProp[4];
		for (int i = 0; i < 4; i++) {
			GameObject car = Add<Transform>(row, "ShowCar" + i).gameObject;
			car.transform.localPosition = new Vector3(3f * i, 0f, 0f);
			show.CarRotateColliders[i] = car.AddComponent<Collider>();
			show.CarProps[i] = new CarProp { WheelRenders = Wheels(car), GunParent = Add<Transform>(car, "GunParent"), TunjinParent = Add<Transform>(car, "TuijinParent") };
		}
		// CarShow stays a scene root but is inactive, so neither Show nor Engine.Frame visits it
		// until SetActiveRecursively(true) wakes its tree.
		game.CarShow.SetActiveRecursively(false);

		// One second is 30 frames of Engine.Step (1/30 s): Run counts t up from 0 while t < 1 -
		// 1/60, so the last frame starts at 29/30 and Time.time ends at 1.0.
		Engine.Run(1f);
		return Show();
	}

	static GameObject ShopGroup() {
		GameObject shop = Prefab("Shop_Group");
		ShopManager manager = shop.AddComponent<ShopManager>();
		Set(manager, "PlayerCoinLabel", Add<UILabel>(shop, "PlayerCoin"));
		// Both arrays have five slots; slot 2 is left null below.
		manager.PropPriceLabel = new UILabel[5];
		manager.PropLevelSlider = new UISlider[5];
		for (int i = 0; i < 5; i++) {
			if (i == 2) continue;	// the nitro has no price or level, only its count
			manager.PropPriceLabel[i] = Add<UILabel>(shop, "PropPrice" + i);
			manager.PropLevelSlider[i] = Add<UISlider>(shop, "PropLevel" + i);
		}
		manager.NitrogenCountLabel = Add<UILabel>(shop, "NitrogenCount");
		manager.CarName = Add<UISprite>(shop, "CarName");
		manager.Button_Start = Add<Transform>(shop, "Button_Start").gameObject;
		manager.Button_EnStart = Add<Transform>(shop, "Button_EnStart").gameObject;
		manager.ShopBG = Add<Transform>(shop, "ShopBG");
		// ZBox_UI holds the BuyCarGUI. The price label and buy button sit under its BuyGUI child,
		// and the message is a sibling of BuyGUI, so it can show while BuyGUI is hidden.
		BuyCarGUI buy = Add<BuyCarGUI>(shop, "ZBox_UI");
		buy.BuyGUI = Add<Transform>(buy.gameObject, "BuyGUI").gameObject;
		buy.PriceLabel = Add<UILabel>(buy.BuyGUI, "PriceLabel");
		buy.Button_Buy = Add<Transform>(buy.BuyGUI, "Button_Buy").gameObject;
		UILabel message = Add<UILabel>(buy.gameObject, "NotEmoughMoney");
		message.text = "Not enough money";
		buy.NotEmoughMoney = message.gameObject;
		// It starts hidden, and clones copy it hidden because CloneTree copies m_Active;
		// IEShowNotEnoughMoney then shows it for two seconds.
		buy.NotEmoughMoney.SetActiveRecursively(false);
		return shop;
	}

	static GameObject PauseGroup() {
		GameObject pause = Prefab("Pause_Group");
		UICheckbox soundSwitch = pause.AddComponent<GamePause>().SoundSwitch = Add<UICheckbox>(pause, "SoundSwitch");
		// Each change of isChecked sends GameSoundEffect to the pause object. When the group is
		// cloned, Instantiate remaps this reference to the clone's root.
		soundSwitch.eventReceiver = pause;
		soundSwitch.functionName = "GameSoundEffect";
		return pause;
	}

	static GameObject CompleteGroup() {
		GameObject complete = Prefab("Complete_Group");
		CompleteGUIManager result = complete.AddComponent<CompleteGUIManager>();
		// Public, instance and DeclaredOnly yield just the five UILabel fields the class declares
		// and skip inherited ones such as enabled; each label gets a child named after its field,
		// e.g. DistanceLabel.
		foreach (FieldInfo field in typeof(CompleteGUIManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) field.SetValue(result, Add<UILabel>(complete, field.Name));
		return complete;
	}

	static GameObject HitGroup(string name) {
		GameObject hit = Prefab(name);
		hit.AddComponent<Animation>();
		hit.AddComponent<HitAchievement>().HitCountLabel = Add<UILabel>(hit, "HitCount");
		return hit;
	}

	static GameObject GuideGroup() {
		GameObject guide = Prefab("NewPlayerGuide");
		// One child per NewerGuides name, in the order Enum.GetNames returns them, so GuideObjects
		// follows the enum.
		guide.AddComponent<NewPlayerGuide>().GuideObjects = Enum.GetNames(typeof(NewerGuides)).Select(hint => Add<Transform>(guide, hint).gameObject).ToArray();
		return guide;
	}

	static Renderer[] Wheels(GameObject car) {
		// Four Renderer children, Wheel0 to Wheel3; CarManager.SetWheelTireTexture sets the
		// texture on the material of each one.
		return Enumerable.Range(0, 4).Select(i => Add<Renderer>(car, "Wheel" + i)).ToArray();
	}

	static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

	/// <summary>
	/// Every clip lasts 1.5 s, so a non-looping Play or a PlayOneShot ends after 45 frames.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name, length = 1.5f }; }

	/// <summary>A child of parent named name, holding a new component T (or its Transform).</summary>
	static T Add<T>(GameObject parent, string name) where T : Component, new() {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		// Every GameObject already owns the Transform at m_Components[0], which the transform
		// property returns; AddComponent<Transform> would add a second one that nothing reads.
		return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
	}

	/// <summary>Sets an inspector field, private ones too, and returns the value.</summary>
	static T Set<T>(object target, string field, T value) {
		// A name the type does not declare makes GetField return null, and the call then throws
		// NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		return value;
	}

	/// <summary>Delivers one line (`OBJECT MESSAGE [ARG...]` or `key NAME`), runs one second and
	/// returns the screen, after why the line could not be delivered if it could not.</summary>
	public static string Run(string line) {
		// A blank line splits into no words and falls to the usage error below; runs of spaces and
		// tabs between words are dropped.
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		string failure = "";
		try {
			// Only a line of exactly two words starting with key presses a key. An unknown key
			// name makes Enum.Parse throw, which the catch turns into a failure line. With three
			// words, "key" is looked up as an object name.
			if (words.Length == 2 && words[0] == "key") {
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			} else if (words.Length < 2) {
				throw new ArgumentException("expected OBJECT MESSAGE [ARG...] or key NAME");
			} else {
				// Find sees only active scene objects, so prefabs and anything under an inactive
				// parent cannot be addressed.
				GameObject target = GameObject.Find(words[0]);
				if (target == null) throw new ArgumentException("no active object " + words[0]);
				// The arguments go as strings, and SendMessage converts each one to its
				// parameter's type; the word 3 reaches an int parameter as 3.
				target.SendMessage(words[1], words.Skip(2).ToArray<object>());
			}
		} catch (Exception e) {
			failure = "cannot deliver \"" + line + "\": " + e.Message + "\n";
		}
		// Time advances even after a failure, so every line costs one second of frames.
		Engine.Run(1f);
		return failure + Show();
	}

	/// <summary>The active objects, each with what it shows, and the saved prefs.</summary>
	public static string Show() {
		// The header holds the clock, e.g. "--- 1.0s" right after Load.
		StringBuilder screen = new StringBuilder("--- " + Time.time.ToString("0.0") + "s\n");
		foreach (GameObject root in Engine.Roots) Show(root.transform, "", screen);
		// When the prefs file exists, it is added as a single saved line, with its lines joined by
		// spaces.
		if (File.Exists(PlayerPrefs.FilePath)) screen.Append("saved: " + string.Join(" ", File.ReadAllLines(PlayerPrefs.FilePath)) + "\n");
		return screen.ToString();
	}

	static void Show(Transform t, string indent, StringBuilder screen) {
		if (!t.gameObject.activeInHierarchy) return;
		screen.Append(indent + t.name);
		// Components print in the order they were added, the Transform first, which Describe turns
		// into nothing.
		foreach (Component c in t.gameObject.GetComponents<Component>()) screen.Append(Describe(c));
		screen.Append('\n');
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ", screen);
	}

	static string Describe(Component c) {
		switch (c) {
			case UILabel label: return " \"" + label.text + "\"";
			case UISprite sprite: return " sprite=" + sprite.spriteName;
			case UISlider slider: return " slider=" + slider.sliderValue.ToString("0.00");
			case UICheckbox box: return " checked=" + box.isChecked;
			// A playing source shows its clip, and a one-shot that is sounding shows beside it, so
			// both can appear on one line.
			case AudioSource source: return (source.isPlaying ? " plays=" + source.clip.name : "") + (source.oneShotClip ? " once=" + source.oneShotClip.name : "");
			case Animation animation: return animation.isPlaying ? " animating" : "";
			case Renderer renderer: return renderer.material.mainTexture ? " texture=" + renderer.material.mainTexture.name : "";
			case Collider collider: return collider.enabled ? " collider" : "";
			case CarManager car: return " hp=" + car.MaxHP + " torque=" + car.MaxTorque + " bullets=" + car.BulletCount + " nitro=" + car.MaxNitrogenValue;
			default: return "";
		}
	}
}
