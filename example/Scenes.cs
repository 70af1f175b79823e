using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's three scenes and four animal prefabs, as the editor's scene files would hold them.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Loading, menu and GamePlay in build order, then the prefabs that GameManager loads by name.
	/// </summary>
	public static void Register () {
		Host.Scene ("Loading", Loading);
		Host.Scene ("menu", Menu);
		Host.Scene ("GamePlay", GamePlay);
		Animal<LionAI> ("Lion");
		var bear = Animal<BearAI> ("Bear");
		bear.gameObject.tag = "Bear";
		bear.WayPoints = new GameObject[4];
		Animal<BoarAI> ("Boar");
		Animal<WolfAI> ("Wolf");
	}

	static void Loading () {
		Add<Loading> (Place ("Loading"));
		Add<GoogleAnalytics> (Place ("GoogleAnalytics"));
	}

	static void Menu () {
		var m = Add<menu> (Place ("menu"));
		var levels = Add<LevelSelection> (Place ("LevelSelection", 0, 0, m.Levelselectionpanel));
		// A lock is no button: it sits on the panel, so a click on it finds no LevelSelection method.
		foreach (var field in typeof (LevelSelection).GetFields ().Where (f => f.Name.StartsWith ("Lock")))
			((GameObject)field.GetValue (levels)).transform.parent = m.Levelselectionpanel.transform;
		Add<Inventory> (Place ("Inventory", 0, 0, m.Inventorypanel));
		Add<MusicManager> (Place ("MusicManager")).gameObject.AddComponent<AudioSource> ();
		Add<ScoreCounter> (Place ("ScoreCounter"));
	}

	static void GamePlay () {
		var gm = Add<GameManager> (Place ("GameManager"), "Player", "Lion", "Bear", "Boar", "Wolf");
		Add<ScoreCounter> (Place ("ScoreCounter"));
		Place ("healthbar").AddComponent<UIProgressBar> ();
		var player = Place ("Player");
		player.tag = "Player";
		player.AddComponent<SimpleController> ();
		Place ("center", 0, 10);
		Place ("CentreTarget", 0, -10);
		Ring ("P", 4, 40);
		Ring ("SpawanPoint", 14, 90);
		Ring ("DinoT", 5, 60);
		var van = Add<VanAI> (Place ("Van", 0, 40));
		van.agent = van.gameObject.AddComponent<NavMeshAgent> ();
		var girl = Place ("Girl", 34, 0, gm.BearLevel);
		girl.AddComponent<GirlAI> ();
		girl.AddComponent<NavMeshAgent> ();
		girl.AddComponent<Animator> ();
		var cow = Place ("Cow", 30, 0, gm.BoarLevel);
		cow.AddComponent<mycow> ();
		cow.AddComponent<Animation> ();
		var standingCow = Place ("StandingCow", 10, -30, gm.LionLevel);
		standingCow.AddComponent<StandingCow> ();
		standingCow.AddComponent<Animation> ();
		var standingGirl = Place ("StandingGirl", -10, -30, gm.WolfLevel);
		standingGirl.AddComponent<StandingGirl> ();
		standingGirl.AddComponent<Animator> ();
	}

	/// <summary>
	/// An animal prefab: its script, a NavMeshAgent (in the script's agent field where it has one), Animation and
	/// Rigidbody.
	/// </summary>
	static T Animal<T> (string name) where T : Component, new() {
		T script = null;
		Host.Prefab (name, () => {
			var go = new GameObject (name);
			script = go.AddComponent<T> ();
			var agent = go.AddComponent<NavMeshAgent> ();
			typeof (T).GetField ("agent")?.SetValue (script, agent);
			go.AddComponent<Animation> ();
			go.AddComponent<Rigidbody> ();
			return go;
		});
		return script;
	}

	/// <summary>
	/// Adds a script, and for each public GameObject and UILabel field that the Inspector fills, a child of that name
	/// (with a UILabel for a label), so that a button finds its script up its parents. startFills names the fields
	/// that the script's Start fills itself.
	/// </summary>
	static T Add<T> (GameObject go, params string[] startFills) where T : Component, new() {
		var script = go.AddComponent<T> ();
		foreach (var field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType != typeof (GameObject) && field.FieldType != typeof (UILabel) || startFills.Contains (field.Name))
				continue;
			var child = Place (field.Name, 0, 0, go);
			field.SetValue (script, field.FieldType == typeof (UILabel) ? child.AddComponent<UILabel> () : child);
		}
		return script;
	}

	/// <summary>
	/// A new object at (x, 0, z), under parent where one is given.
	/// </summary>
	public static GameObject Place (string name, float x = 0, float z = 0, GameObject parent = null) {
		var go = new GameObject (name);
		go.transform.position = new Vector3 (x, 0, z);
		go.transform.parent = parent?.transform;
		return go;
	}

	/// <summary>
	/// NAME1 to NAMEcount, evenly round a circle about the middle of the ground.
	/// </summary>
	static void Ring (string name, int count, float radius) {
		for (int i = 1; i <= count; i++) {
			float angle = 2 * MathF.PI * i / count;
			Place (name + i, radius * MathF.Sin (angle), radius * MathF.Cos (angle));
		}
	}
}
