// The engine host's part: loads a scene from the scene table, then runs the typed commands, one a
// line, until input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Time moves only through the wait, click and key commands, and each of them runs whole frames of
/// Engine.frameStep seconds; the other commands only set input state or print.
/// </summary>
public static class Host {

	/// <summary>
	/// Register must run before Load, because Load looks the name up in Engine.scenes and prints a
	/// message instead of building when the name is absent. The loop ends at the end of input or as
	/// soon as a frame sets Engine.quit.
	/// </summary>
	public static void Main (string[] args) {
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "startupScene");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
		if (Engine.quit)
			Console.WriteLine("The game quit.");
	}

	public static void Run (string command) {
		// Empty entries are dropped, so "click  10 20" still gives three words, and a blank line
		// gives none and is ignored.
		string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try {
			switch (w[0]) {
			case "wait":
				Frames(Number(w[1]));
				break;
			case "click":
				Engine.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
				// Both flags hold during the press frame. Press clears mouseClicked after that one
				// frame, so GUI.Button reports true once, while GUI.RepeatButton keeps seeing
				// mouseHeld until the hold ends.
				Engine.mouseClicked = Engine.mouseHeld = true;
				Press(w.Length > 3 ? Number(w[3]) : 0);
				Engine.mouseHeld = false;
				break;
			case "key":
				// A name that is not a KeyCode member throws ArgumentException, which is caught
				// below and prints the usage line.
				KeyCode key = Enum.Parse<KeyCode>(w[1]);
				Engine.keysDown.Add(key);
				Engine.keysHeld.Add(key);
				Press(w.Length > 2 ? Number(w[2]) : 0);
				Engine.keysHeld.Remove(key);
				break;
			case "axis":
				// An axis value stays as set until another axis command changes it; frames never
				// reset it.
				Engine.axes[w[1]] = Number(w[2]);
				break;
			case "touch":
				Engine.Touch(Find(w[1]), Find(w[2]));
				break;
			case "screen":
				foreach (string item in Engine.screen)
					Console.WriteLine("  " + item);
				break;
			case "show":
				// Engine.objects is searched first, so an inactive object can be shown. Find is
				// the fallback and throws KeyNotFoundException when nothing matches.
				Show(Engine.objects.Find(go => go.name == w[1]) ?? Find(w[1]));
				break;
			case "gizmos":
				Engine.DrawGizmos();
				break;
			default:
				throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			// A missing word gives IndexOutOfRangeException, a bad number gives FormatException,
			// and an unknown command lands here through the default case.
			Console.WriteLine("Commands: wait S | click X Y [S] | key NAME [S] | axis NAME V | touch A B | screen | show NAME | gizmos");
		} catch (KeyNotFoundException e) {
			Console.WriteLine(e.Message);
		}
	}

	/// <summary>The first frame is the press; the rest of S seconds it is held.</summary>
	static void Press (float seconds) {
		// For example, Press(0.5) runs 1 frame here and then Frames(0.48), which is 24 frames, for
		// 25 in all. Press(0) runs only this frame, because the count of -1 lets no loop run.
		Frames(Engine.frameStep);
		Engine.mouseClicked = false;
		Engine.keysDown.Clear();
		Frames(seconds - Engine.frameStep);
	}

	static void Frames (float seconds) {
		// For example, wait 1 runs 50 frames. The loop stops early once a frame sets quit.
		for (int i = (int)Math.Round(seconds / Engine.frameStep); i > 0 && !Engine.quit; i--)
			Engine.Frame();
	}

	static float Number (string text) {
		// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name) {
		return GameObject.Find(name) ?? throw new KeyNotFoundException("No active object is named " + name + ".");
	}

	/// <summary>The components of the object and of the objects below it, with their public fields.</summary>
	static void Show (GameObject root) {
		// Each object's Transform is its first component, so its header line comes before its
		// other components. The indent grows by two spaces for each level below root.
		foreach (Component c in root.GetComponentsInChildren(typeof(Component))) {
			string indent = "";
			for (Transform t = c.transform; t != root.transform; t = t.parent)
				indent += "  ";
			if (c is Transform)
				Console.WriteLine(indent + c.name + ", tag " + c.gameObject.tag + (c.gameObject.activeSelf ? "" : " (inactive)"));
			List<string> fields = new List<string>();
			// The walk stops at Component or MonoBehaviour, so inherited members such as name and
			// transform are left out. DeclaredOnly lists each member once, at its declaring type.
			// Indexers are skipped because they need arguments.
			for (Type type = c.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (MemberInfo m in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (m is FieldInfo f)
						fields.Add(f.Name + " " + Value(f.GetValue(c)));
					else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0)
						fields.Add(p.Name + " " + Value(p.GetValue(c)));
			Console.WriteLine(indent + "  " + c.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	static string Value (object value) {
		// Engine objects print by name, so a reference to another object never recurses.
		if (value is UnityEngine.Object o)
			return o.name;
		if (value is float f)
			return Engine.Show(f);
		// Arrays print each item through Value, so a GearRatio of { 4, 2.5f, 1.5f, 1 } shows as [4
		// 2.5 1.5 1].
		if (value is System.Array a) {
			List<string> items = new List<string>();
			foreach (object item in a)
				items.Add(Value(item));
			return "[" + string.Join(" ", items) + "]";
		}
		// A null value prints as "null".
		return value?.ToString() ?? "null";
	}
}
