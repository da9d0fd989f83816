using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using iGUI;

/// <summary>
/// Plays the engine's part in building the game: the blank placeholder assets, and each scene's
/// objects in build order, with the fields the editor would have set.
/// </summary>
public static class Scenes {

	public static void Register() {
		for (int i = 1; i <= Globals.carCount; i++) {
			GameObject car = new GameObject("car" + i);
			car.tag = "Player";
			car.AddComponent<Collider>();
			Engine.AddAsset("carPrefabs/car" + i, car);
		}
		Texture2D white = new Texture2D(1, 1);
		white.SetPixel(0, 0, new Color(1, 1, 1, 1));
		Engine.AddAsset("white", white);
		Add("SplashScreen", SplashScreen);
		Add("Loading", Loading);
		Add("MenuScreen", MenuScreen);
		Add("PlayerSelectScreen", PlayerSelectScreen);
		Add("LevelSelectScreen", LevelSelectScreen);
		for (int n = 1; n <= 6; n++) Add("Scene" + n, Race);
	}

	static void Add(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

	static void SplashScreen() {
		new GameObject("GameController").AddComponent<GameController>();
		SoundEffectManager sound = new GameObject("SoundEffectManager").AddComponent<SoundEffectManager>();
		sound.effectsAudioSource = Source(sound, "effects");
		sound.musicAudioSource = Source(sound, "music");
		sound.menuMusicAudioSource = Source(sound, "menuMusic");
		sound.buttonsAudioSource = Source(sound, "buttons");
		sound.effectsClips = new AudioClip[7];
		for (int i = 0; i < 7; i++) sound.effectsClips[i] = new AudioClip("effect" + (i + 1), .5f);
		sound.musicClips = new[] { new AudioClip("raceTrack", 120) };
		sound.menuMusicClips = new[] { new AudioClip("menuTrack", 60) };
		sound.buttonsClips = new[] { new AudioClip("button", .2f) };
		new GameObject("Globals").AddComponent<Globals>();
		new GameObject("AdManager").AddComponent<AdManager>();
		new GameObject("AdvertiseManager").AddComponent<AdvertiseManager>();
		Screen<iGUICode_SplashScreen>("");
		GameObject image = new GameObject("SplashImage");
		image.AddComponent<Renderer>();
		new GameObject("SplashToMenu").AddComponent<SplashToMenu>().img = image;
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<CameraSortModeAyarlaScript>().cam = camera.AddComponent<Camera>();
	}

	static AudioSource Source(Component owner, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = owner.transform;
		return go.AddComponent<AudioSource>();
	}

	static void Loading() {
		Screen<iGUICode_Loading>("");
		new GameObject("SceneLoader").AddComponent<SceneLoader>();
	}

	static void MenuScreen() {
		Screen<iGUICode_MenuScreen>("", "wndOptions btnOptionsSave sliderMusicVolume sliderEffectsVolume",
			"wndQuit btnNo btnYes btnGetFreeGamesOnExit", "pnlHowToPlay lblHowToPlay btnHowToPlayBack");
		new GameObject("MenuLevelController").AddComponent<MenuLevelController>();
		new GameObject("MenuIntersitial").AddComponent<MenuIntersitial>();
		GameObject katana = new GameObject("katana");
		katana.AddComponent<iTweenMenuScreenKatanaMove>();
		iTweenPath path = katana.AddComponent<iTweenPath>();
		path.pathName = "KatanaIn";
		path.nodes = new[] { new Vector3(-8, 3, 0), new Vector3(-3, 1, 0), new Vector3(0, 0, 0) };
		new GameObject("Main Camera").AddComponent<CameraFollow>().target = katana.transform;
	}

	static void PlayerSelectScreen() {
		iGUISlidePanel panel = Screen<iGUICode_PlayerSelectScreen>("").slidePanelPlayerSelect;
		panel.itemCount = Globals.carCount;
		panel.activePanelChangeAction = new iGUIslidePanelPlayerAction();
	}

	static void LevelSelectScreen() {
		iGUISlidePanel panel = Screen<iGUICode_LevelSelectScreen>("").slidePanelPlayerSelect;
		panel.itemCount = 6;
		panel.activePanelChangeAction = new iGUIslidePanelLevelAction();
	}

	static void Race() {
		Screen<iGUICode_Scene1>("label3 label2 label1 labelGO", "pnlGameOver lblFinalTime lblBestFinalTime",
			"wndPause btnResume btnRestart btnMainmenu");
		new GameObject("GameManager").AddComponent<GameManager>();
		GameObject finish = new GameObject("Finish");
		finish.AddComponent<GameOver>();
		finish.AddComponent<Collider>();
		new GameObject("Main Camera").AddComponent<SmoothFollow>();
		new GameObject("RotateObject").AddComponent<RotateObject>();
		GameObject stick = new GameObject("TouchController");
		stick.AddComponent<Joystick>().ctrl = stick.AddComponent<TouchController>();
	}

	/// <summary>
	/// The screen script and an element for each of its iGUI fields, named as the field, under root1
	/// or the container its group names first. Windows, panels and the hidden ones start hidden;
	/// X_Click, X_Enable and X_Disable are wired by name.
	/// </summary>
	static T Screen<T>(string hidden, params string[] groups) where T : MonoBehaviour {
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		Dictionary<string, iGUIElement> elements = new Dictionary<string, iGUIElement>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (!typeof(iGUIElement).IsAssignableFrom(f.FieldType)) continue;
			iGUIElement e = (iGUIElement)new GameObject(f.Name).AddComponent(f.FieldType);
			f.SetValue(script, e);
			elements[f.Name] = e;
			e.enabled = !(e is iGUIWindow || e is iGUIPanel || Array.IndexOf(hidden.Split(' '), f.Name) >= 0);
			string handler = f.Name == "btnMainMenu" ? "btnMain" : f.Name;
			e.clickHandler = Handler(script, handler + "_Click", e);
			e.enableHandler = Handler(script, handler + "_Enable", e);
			e.disableHandler = Handler(script, handler + "_Disable", e);
		}
		Dictionary<string, string> parents = new Dictionary<string, string>();
		foreach (string group in groups) {
			string[] names = group.Split(' ');
			for (int i = 1; i < names.Length; i++) parents[names[i]] = names[0];
		}
		foreach (KeyValuePair<string, iGUIElement> e in elements) {
			if (e.Key == "root1") continue;
			e.Value.transform.parent = elements[parents.TryGetValue(e.Key, out string p) ? p : "root1"].transform;
		}
		return script;
	}

	static Action Handler(MonoBehaviour script, string method, iGUIElement caller) {
		MethodInfo m = script.GetType().GetMethod(method);
		if (m == null) return null;
		return () => m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, new object[] { caller }, null);
	}
}
