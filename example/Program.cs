using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start, doing the engine's part: it loads Loading, then plays frames, taking the player's actions as commands on
/// standard input, one a line, until their end or until the game quits.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.Register ();
		Host.Load ("Loading");
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	/// <summary>
	/// wait S, click OBJECT METHOD, key KEY S, set OBJECT FIELD VALUE or show.
	/// </summary>
	public static void Command (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault () + "/" + w.Length) {
		case "wait/2" when float.TryParse (w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
			Host.Run (seconds);
			break;
		case "click/3":
			Click (w[1], w[2]);
			break;
		case "key/3" when Enum.TryParse (w[1], out KeyCode key) && float.TryParse (w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var held):
			Host.keys.Add (key);
			Host.Run (held);
			Host.keys.Remove (key);
			break;
		case "set/4":
			Set (w[1], w[2], w[3]);
			break;
		case "show/1":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// A button press: the object must be active; the method is called on the nearest component that has it, on the
	/// object or up its parents.
	/// </summary>
	static void Click (string name, string method) {
		var go = GameObject.Find (name);
		if (go == null) {
			Console.WriteLine ("no active object " + name);
			return;
		}
		for (var t = go.transform; t != null; t = t.parent)
			if (Host.Send (t.gameObject, method))
				return;
		Console.WriteLine ("no " + method + " on " + name + " or its parents");
	}

	/// <summary>
	/// What a hit of the player's gun does: sets a public field on each active object of that name.
	/// </summary>
	static void Set (string name, string field, string value) {
		var targets = Host.objects.Where (g => g.name == name && g.activeInHierarchy)
			.SelectMany (g => g.GetComponentsInChildren<Component> ().Where (c => c.gameObject == g))
			.Select (c => (c, f: c.GetType ().GetField (field))).Where (t => t.f != null).ToList ();
		foreach (var (c, f) in targets)
			try {
				f.SetValue (c, Convert.ChangeType (value, f.FieldType, CultureInfo.InvariantCulture));
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) {
				Console.WriteLine ("a " + f.FieldType.Name + " field " + field + " can't be set to " + value);
				return;
			}
		if (targets.Count == 0)
			Console.WriteLine ("no active object " + name + " with a field " + field);
	}

	/// <summary>
	/// The active objects, each label's text, the health bar's value, and the positions of the Player and of each
	/// active object with a NavMeshAgent.
	/// </summary>
	static void Show () {
		var live = Host.objects.Where (g => g.activeInHierarchy).ToList ();
		Console.WriteLine ("active: " + string.Join (", ", live.Select (g => g.name)));
		foreach (var label in live.Select (g => g.GetComponent<UILabel> ()).Where (l => l != null))
			Console.WriteLine (label.name + ": \"" + label.text + "\"");
		var health = GameObject.Find ("healthbar");
		if (health != null)
			Console.WriteLine ("health: " + health.GetComponent<UIProgressBar> ().value.ToString (CultureInfo.InvariantCulture));
		foreach (var g in live.Where (g => g.name == "Player" || g.GetComponent<NavMeshAgent> () != null)) {
			var p = g.transform.position;
			Console.WriteLine (g.name + " at " + string.Format (CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", p.x, p.y, p.z));
		}
	}
}
