// The host side of the engine stand-in: what the Unity player does around the scripts. It holds the running scene,
// runs frames, registers scenes (in build order) and prefabs by name, holds keys and axes, delivers collisions, keeps
// what Gizmos drew and resets everything for a test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine {

public static class Host {

	public const float FrameSeconds = 1 / 60f;

	/// <summary>
	/// The running scene's objects, in the order they were made.
	/// </summary>
	public static readonly List<GameObject> objects = new List<GameObject> ();

	public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

	public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

	/// <summary>
	/// What Gizmos drew in the last frame.
	/// </summary>
	public static readonly List<(string shape, Color color, Vector3 from, Vector3 to, float radius)> drawn = new List<(string, Color, Vector3, Vector3, float)> ();

	public static bool quit;

	internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();

	internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

	internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)> ();

	internal static readonly List<Repeat> invokes = new List<Repeat> ();

	static readonly List<Routine> routines = new List<Routine> ();

	/// <summary>
	/// Game time in seconds: it stands still while timeScale is 0.
	/// </summary>
	internal static double time;

	static int frame;

	internal static int loadedLevel;

	internal static (string name, bool additive)? pending;

	const double Slack = 1e-6;

	const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	internal class Routine {
		public Component owner;
		public IEnumerator steps;
		public double at;
		public int after;
	}

	internal class Repeat {
		public Component owner;
		public string method;
		public double next;
		public float rate;
	}

	public static void Scene (string name, Action build) => scenes.Add ((name, build));

	/// <summary>
	/// Builds the prefab now and keeps it out of the running scene.
	/// </summary>
	public static void Prefab (string name, Func<GameObject> build) {
		int count = objects.Count;
		prefabs[name] = build ();
		objects.RemoveRange (count, objects.Count - count);
	}

	/// <summary>
	/// Loads a registered scene at once, in place of the running one (the analytics object stays).
	/// </summary>
	public static void Load (string name) {
		Application.LoadLevel (name);
		LoadPending ();
	}

	public static void Run (float seconds) {
		for (int i = (int)MathF.Round (seconds / FrameSeconds); i > 0; i--)
			Frame ();
	}

	/// <summary>
	/// One frame, 1/60 s: Start on each active component not yet started, FixedUpdate, Update, coroutines, invokes,
	/// delayed destroys, OnDrawGizmos, then a pending scene load.
	/// </summary>
	public static void Frame () {
		if (quit)
			return;
		frame++;
		time += FrameSeconds * Time.timeScale;
		Pass ("Start");
		Pass ("FixedUpdate");
		Pass ("Update");
		routines.RemoveAll (r => !r.owner);
		foreach (var r in routines.Where (r => r.after < frame && r.at <= time + Slack).ToList ())
			Resume (r);
		invokes.RemoveAll (i => !i.owner);
		foreach (var i in invokes.ToList ())
			for (; i.owner && i.next <= time + Slack; i.next += i.rate)
				Call (i.owner, i.method);
		foreach (var d in destroys.Where (d => d.at <= time + Slack).ToList ()) {
			destroys.Remove (d);
			Object.DestroyNow (d.obj);
		}
		drawn.Clear ();
		Pass ("OnDrawGizmos");
		LoadPending ();
	}

	/// <summary>
	/// Calls method on each component of go that has it, each given args; false when none has it.
	/// </summary>
	public static bool Send (GameObject go, string method, params object[] args) {
		var receivers = go.components.Where (c => c.GetType ().GetMethod (method, Methods) != null).ToList ();
		foreach (var c in receivers)
			Call (c, method, args);
		return receivers.Count > 0;
	}

	/// <summary>
	/// OnCollisionEnter on the components of both objects, each given the other.
	/// </summary>
	public static void Collide (GameObject a, GameObject b) {
		Send (a, "OnCollisionEnter", new Collision { gameObject = b });
		Send (b, "OnCollisionEnter", new Collision { gameObject = a });
	}

	public static void Reset () {
		objects.Clear ();
		keys.Clear ();
		axes.Clear ();
		drawn.Clear ();
		scenes.Clear ();
		prefabs.Clear ();
		destroys.Clear ();
		invokes.Clear ();
		routines.Clear ();
		PlayerPrefs.values.Clear ();
		Time.timeScale = 1;
		time = 0;
		frame = 0;
		loadedLevel = 0;
		pending = null;
		quit = false;
		Advertisement.initialized = false;
		AdmobAd.instance = null;
		GoogleAnalytics.instance = null;
	}

	internal static IEnumerable<GameObject> Live () => objects.Where (g => g.activeInHierarchy);

	/// <summary>
	/// Calls a method by name, private ones included; what it throws is printed, as the engine's console does.
	/// </summary>
	internal static object Call (Component c, string method, params object[] args) {
		var m = c.GetType ().GetMethod (method, Methods);
		object result = null;
		Guard (() => result = m?.Invoke (c, args));
		return result;
	}

	/// <summary>
	/// Steps a coroutine to its next yield: a WaitForSeconds resumes after that much game time, any other yield the
	/// next frame.
	/// </summary>
	internal static void Resume (Routine r) {
		routines.Remove (r);
		if (r.steps == null || !(bool)Guard (() => r.steps.MoveNext ()))
			return;
		r.after = frame;
		r.at = r.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		routines.Add (r);
	}

	static object Guard (Func<object> step) {
		try {
			return step ();
		}
		catch (Exception e) {
			e = e is TargetInvocationException t ? t.InnerException : e;
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			return false;
		}
	}

	static void Pass (string method) {
		foreach (var c in objects.ToList ().SelectMany (g => g.components.ToList ())) {
			if (!c || !c.gameObject.activeInHierarchy || (method == "Start" ? c.started : !c.started))
				continue;
			c.started = true;
			Call (c, method);
		}
	}

	static void LoadPending () {
		if (!(pending is var (name, additive)))
			return;
		pending = null;
		if (!additive) {
			// The analytics plug-in's object lives on through scene loads.
			foreach (var g in objects.Where (g => !g.GetComponent<GoogleAnalytics> ()).ToList ())
				Object.DestroyNow (g);
			loadedLevel = scenes.FindIndex (s => s.name == name);
		}
		scenes.Find (s => s.name == name).build ();
	}
}
}
