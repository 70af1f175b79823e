// Stand-in for the Unity engine's services that src/ calls: Time, Input (a device whose keys and axes Host sets),
// PlayerPrefs (kept for the whole run), Application, Resources, Debug, Gizmos (a renderer stand-in that records each
// shape drawn in Host.drawn) and the small types KeyCode, WaitForSeconds, Collision and TextAreaAttribute.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public static class Time {

	public static float timeScale = 1;

	/// <summary>
	/// The frame's seconds times timeScale.
	/// </summary>
	public static float deltaTime => Host.FrameSeconds * timeScale;
}

public enum KeyCode { Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

public static class Input {

	public static bool GetKey (KeyCode key) => Host.keys.Contains (key);

	public static float GetAxis (string axisName) => Host.axes.TryGetValue (axisName, out var value) ? value : 0;
}

/// <summary>
/// A missing key, or one saved as the other type, reads 0 or "".
/// </summary>
public static class PlayerPrefs {

	internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

	public static int GetInt (string key) => values.TryGetValue (key, out var value) && value is int i ? i : 0;

	public static void SetInt (string key, int value) => values[key] = value;

	public static string GetString (string key) => values.TryGetValue (key, out var value) && value is string s ? s : "";

	public static void SetString (string key, string value) => values[key] = value;

	public static void Save () {
	}
}

/// <summary>
/// A load takes place at the end of the frame; a scene's index is its place in Host's list.
/// </summary>
public static class Application {

	public static int loadedLevel => Host.loadedLevel;

	public static void LoadLevel (int index) => LoadLevel (Host.scenes[index].name);

	public static void LoadLevel (string name) => Host.pending = (name, false);

	public static void LoadLevelAsync (string levelName) => LoadLevel (levelName);

	public static void LoadLevelAdditiveAsync (string levelName) => Host.pending = (levelName, true);

	public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);

	public static void Quit () {
		Console.WriteLine ("Application.Quit");
		Host.quit = true;
	}
}

public static class Resources {

	/// <summary>
	/// The prefab that Host registered under that name.
	/// </summary>
	public static Object Load (string path) => Host.prefabs.TryGetValue (path, out var prefab) ? prefab : null;
}

public static class Debug {

	public static void Log (object message) => Console.WriteLine (message);
}

public static class Gizmos {

	public static Color color;

	public static void DrawSphere (Vector3 center, float radius) => Host.drawn.Add (("sphere", color, center, center, radius));

	public static void DrawLine (Vector3 from, Vector3 to) => Host.drawn.Add (("line", color, from, to, 0));
}

public class WaitForSeconds {

	internal readonly float seconds;

	public WaitForSeconds (float seconds) {
		this.seconds = seconds;
	}
}

public class Collision {

	public GameObject gameObject;
}

public class TextAreaAttribute : Attribute {

	public TextAreaAttribute (int minLines, int maxLines) {
	}
}
}
