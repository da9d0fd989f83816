using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using iGUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the host does: its start, then its commands, returning what was printed.
/// Each start gets a new PlayerPrefs file in a folder of its own, unless it is a restart.
/// </summary>
static class Play {
	static string folder;

	public static string Start(bool restart = false) {
		if (!restart) {
			folder = Path.Combine(Path.GetTempPath(), "racer-tests", Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
		}
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(folder, "prefs.txt"));
		Directory.SetCurrentDirectory(folder);
		// As in a new process: the scripts' static instances and states start empty.
		foreach (Type type in typeof(GameController).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || f.FieldType.IsEnum))
					f.SetValue(null, f.FieldType.IsEnum ? Activator.CreateInstance(f.FieldType) : null);
		return Capture(Host.Start);
	}

	/// <summary>A new start, then the splash's 3 s and the menu's first frames.</summary>
	public static string ToMenu(bool restart = false) { return Start(restart) + Run("wait 3.5"); }

	public static string Run(params string[] commands) {
		return Capture(() => { foreach (string c in commands) Host.Run(c); });
	}

	static string Capture(Action action) {
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(old); }
		return output.ToString();
	}

	public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	public static bool Shown(string name) { return Get<iGUIElement>(name).isShown; }

	public static string Text(string name) { return Get<iGUIElement>(name).label.text; }
}
