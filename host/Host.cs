using System;
using System.Globalization;
using UnityEngine;
using iGUI;

/// <summary>
/// The console host: starts the game at SplashScreen and runs frames from typed commands, one a
/// line (see the README). Each input command runs one frame.
/// </summary>
public static class Host {

	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected && line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
			Run(line);
		}
	}

	public static void Start() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		TouchController.touch = null;
		Engine.Reset();
		Scenes.Register();
		Engine.LoadFirstScene();
	}

	public static void Run(string line) {
		int comment = line.IndexOf('#');
		string[] words = (comment >= 0 ? line.Substring(0, comment) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
			case "wait":
				for (int i = (int)Math.Round(float.Parse(arg) * 60); i > 0 && !Engine.quit; i--) Engine.Frame();
				return;
			case "show":
				Show(string.Join(" ", words, 1, words.Length - 1));
				return;
			case "click":
				iGUIButton button = Find<iGUIButton>(arg);
				if (button != null) Engine.gui = button.Click;
				break;
			case "slide":
				iGUIFloatHorizontalSlider slider = Find<iGUIFloatHorizontalSlider>(arg);
				float value = float.Parse(words[2]);
				if (slider != null) Engine.gui = () => {
					if (slider.isShown) slider.setValue(value);
					else Console.WriteLine(slider.name + " is hidden");
				};
				break;
			case "key":
				if (Enum.TryParse(arg, out KeyCode key)) Engine.keyDown = key;
				else Console.WriteLine("no key " + arg);
				break;
			case "collide":
				GameObject a = Find<GameObject>(arg), b = Find<GameObject>(words[2]);
				if (a != null && b != null) a.SendMessage("OnCollisionEnter", new Collision(b.GetComponent<Collider>()));
				break;
			case "touch":
				TouchController.touch = new Vector2(float.Parse(arg), float.Parse(words[2]));
				break;
			case "release":
				TouchController.touch = null;
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				return;
		}
		Engine.Frame();
	}

	static T Find<T>(string name) where T : class {
		GameObject go = GameObject.Find(name);
		T found = go == null ? null : go.GetComponent<T>() ?? go as T;
		if (found == null) Console.WriteLine("no " + typeof(T).Name + " " + name + " here");
		return found;
	}

	static void Show(string name) {
		if (name.Length == 0) {
			Console.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time);
			foreach (iGUIElement e in Engine.Live<iGUIElement>())
				if (e.isShown) Console.WriteLine("  " + Describe(e));
			return;
		}
		GameObject go = Find<GameObject>(name);
		if (go == null) return;
		Console.WriteLine(name + " position " + go.transform.position + " rotation " + go.transform.eulerAngles);
		iGUIElement element = go.GetComponent<iGUIElement>();
		if (element != null) Console.WriteLine("  " + (element.isShown ? "shown " : "hidden ") + Describe(element));
	}

	static string Describe(iGUIElement e) {
		string text = e.name;
		if (e.label.text.Length > 0) text += " \"" + e.label.text.Replace("\n", "\\n") + "\"";
		if (e is iGUIFloatHorizontalSlider slider) text += " value " + slider.value;
		if (e is iGUISlidePanel panel) text += " panel " + panel.activePanel + " of " + panel.itemCount;
		if (e.passive) text += " passive";
		return text;
	}
}
