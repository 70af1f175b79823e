/*
 * Drives the animals and bystanders of the GamePlay scene frame by frame, and checks their speeds,
 * animations, facing, health drain, scoring and removal. Animal loads a level and keeps one animal
 * of a type. Step and Paused move a component relative to a point and measure what one frame takes
 * from the healthbar. Predator strings these into the course shared by the bear, wolf and lion,
 * varied by goal names, distances, drain and the point faced.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The animals as instantiated from the example's prefabs, and the bystanders in its GamePlay scene.
/// </summary>
public class AnimalTests : GameTest {

	/// <summary>
	/// Looked up on each use, so it follows whichever GamePlay scene the last Level call loaded.
	/// </summary>
	static UIProgressBar Health => Find<UIProgressBar> ("healthbar");

	/// <summary>
	/// Level n with one of its animals left, after a frame far away from everything.
	/// </summary>
	static T Animal<T> (int n) where T : Component {
		Level (n);
		// All but the first T are destroyed, so only one of them can act on the health bar.
		var all = Host.objects.Select (g => g.GetComponent<T> ()).Where (a => a != null).ToList ();
		foreach (var other in all.Skip (1))
			Object.Destroy (other.gameObject);
		// 1000 units along x puts it far from every goal, and the frame lets it update from there
		// before the caller reads its destination.
		all[0].transform.position = new Vector3 (1000, 0, 0);
		Host.Frame ();
		return all[0];
	}

	/// <summary>
	/// Puts the animal away from a point and checks what one frame takes from the health bar.
	/// </summary>
	static void Step (Component animal, Vector3 from, float away, float drain) {
		animal.transform.position = from + new Vector3 (away, 0, 0);
		float health = Health.value;
		Host.Frame ();
		// The drain is compared to five decimals; for example, the bear's 5E-4 takes health h to h
		// − 0.0005.
		Assert.Equal (health - drain, Health.value, 5);
	}

	/// <summary>
	/// The same step while the game is paused: it takes nothing.
	/// </summary>
	static void Paused (Component animal, Vector3 from, float away) {
		// The frame after Pause lets the pause take hold before Step measures, and the frame after
		// Resume does the same before the caller goes on.
		var gm = Find<GameManager> ("GameManager");
		gm.Pause ();
		Host.Frame ();
		Step (animal, from, away, 0);
		gm.Resume ();
		Host.Frame ();
	}

	/// <summary>
	/// Walks to one of its goal points from afar and runs nearer; at biteAt it stops, faces faces and drains health;
	/// hit once it chases the player and drains near; neither bite drains while paused; hit twice it dies once, gone
	/// 10 s later.
	/// </summary>
	void Predator (Component animal, string goals, int count, float runAt, float biteAt, float drain, string faces) {
		var agent = animal.GetComponent<NavMeshAgent> ();
		var moves = animal.GetComponent<Animation> ();
		var goal = agent.destination;
		// The destination it picked must be one of goals1 to goalsN, for example P1 to P4 for the
		// bear.
		Assert.Contains (goal, Enumerable.Range (1, count).Select (i => At (goals + i)));
		Assert.Equal ((2f, "walk"), (agent.speed, moves.playing));
		Step (animal, goal, runAt, 0);
		Assert.Equal ((3f, "run"), (agent.speed, moves.playing));
		// At runAt it runs at 3 without draining; at biteAt it stops and drains.
		Step (animal, goal, biteAt, drain);
		Assert.Equal (0, agent.speed);
		Host.Run (3);
		Assert.Equal (Quaternion.LookRotation (At (faces) - animal.transform.position).eulerAngles.y, animal.transform.rotation.eulerAngles.y, 1.0);
		Paused (animal, goal, biteAt);
		// After one hit it makes the player its destination at speed 3, even 20 units from the
		// origin.
		Program.Command ("set " + animal.name + " bulletNo 1");
		Step (animal, Vector3.zero, 20, 0);
		Assert.Equal ((3f, At ("Player")), (agent.speed, agent.destination));
		Step (animal, Vector3.zero, 5, 0.001f);
		Paused (animal, Vector3.zero, 5);
		// The counters are read before the second hit, so the check sees exactly one kill and 10
		// points.
		int score = ScoreCounter.score, kills = GameManager.DinoKilled;
		Program.Command ("set " + animal.name + " bulletNo 2");
		Host.Run (9.9f);
		Assert.Equal ((score + 10, kills + 1), (ScoreCounter.score, GameManager.DinoKilled));
		// It is present at 9.9 s and gone by 10.1 s; a destroyed object converts to false.
		Assert.True ((bool)animal);
		Host.Run (0.2f);
		Assert.False ((bool)animal);
	}

	[Fact]
	public void J13_Bear () {
		var bear = Animal<BearAI> (2);
		// In J18 the Girl runs from and shoots a nearby bear, so she is switched off here.
		GameObject.Find ("Girl").SetActive (false);
		Predator (bear, "P", 4, 20, 3, 5E-4f, "center");
	}

	[Fact]
	public void J14_BoarRunsP1P2P3AttacksAtP3AndGoesAndScoresOnceWhenShot () {
		var boar = Animal<BoarAI> (1);
		for (int i = 1; i <= 3; i++) {
			Assert.Equal ((At ("P" + i), 3f), (boar.agent.destination, boar.agent.speed));
			boar.transform.position = At ("P" + i);
			Host.Run (2 / 60f);
		}
		// At P3 it sets reach to 1, stops and plays attack3, and it is destroyed about 2 s later.
		Assert.Equal ((1, 0f, "attack3"), (boar.reach, boar.agent.speed, boar.GetComponent<Animation> ().playing));
		Host.Run (1.9f);
		Assert.True ((bool)boar);
		Host.Run (0.2f);
		Assert.False ((bool)boar);
		// A fresh level gives a new boar; setting IsDead directly scores 10 points and one kill
		// within 0.1 s.
		boar = Animal<BoarAI> (1);
		int score = ScoreCounter.score, kills = GameManager.DinoKilled;
		boar.IsDead = true;
		Host.Run (0.1f);
		Assert.Equal ((score + 10, kills + 1, "death"), (ScoreCounter.score, GameManager.DinoKilled, boar.GetComponent<Animation> ().playing));
	}

	[Fact]
	public void J15_Wolf () {
		Predator (Animal<WolfAI> (3), "DinoT", 5, 17, 3, 0.001f, "CentreTarget");
	}

	[Fact]
	public void J16_Lion () {
		Predator (Animal<LionAI> (4), "DinoT", 4, 10, 1, 0.001f, "CentreTarget");
	}

	[Fact]
	public void J17_DinoWandersAmongItsTargetsBitesThePlayerNearAndScoresOnceWhenDead () {
		var targets = new HashSet<Vector3> (Enumerable.Range (1, 10).Select (i => Scenes.Place ("Target" + i, 100 + 10 * i).transform.position));
		var dino = Scenes.Place ("Dino", 0, 50).AddComponent<DinoAI1> ();
		dino.player = Scenes.Place ("Player");
		dino.agent = dino.gameObject.AddComponent<NavMeshAgent> ();
		dino.agent.speed = 3.5f;
		var moves = dino.gameObject.AddComponent<Animation> ();
		var headed = new HashSet<Vector3> ();
		Host.Frame ();
		// 700 frames is about 11.7 s at 60 frames a second, and every target must appear at least
		// once as its destination.
		for (int f = 0; f < 700; f++) {
			Host.Frame ();
			headed.Add (dino.agent.destination);
		}
		Assert.Subset (targets, headed);
		Assert.Equal ("walk", moves.playing);
		// A player 5 units away makes it bite, stop and head for the player within one frame.
		dino.player.transform.position = dino.transform.position + new Vector3 (5, 0, 0);
		Host.Frame ();
		Assert.Equal (("bite", 0f, dino.player.transform.position), (moves.playing, dino.agent.speed, dino.agent.destination));
		dino.player.transform.position = new Vector3 (-1000, 0, 0);
		Host.Run (0.1f);
		Assert.Equal (3.5f, dino.agent.speed);
		int score = ScoreCounter.score;
		dino.isDead = true;
		Host.Run (1.9f);
		// A dead dino scores 5, not 10, and remains for about 2 s.
		Assert.Equal ((score + 5, true), (ScoreCounter.score, (bool)dino));
		Host.Run (0.2f);
		Assert.False ((bool)dino);
	}

	[Fact]
	public void J18_GirlWalksHerRoundRunsFromTheBearShootsItNearAndEndsTheGameWhenDead () {
		var bear = Animal<BearAI> (2);
		var girl = Find<GirlAI> ("Girl");
		Assert.Equal ((At ("P1"), 1f, (object)1f), (girl.agent.destination, girl.agent.speed, girl.anim.parameters["speed"]));
		for (int i = 1; i <= 4; i++) {
			girl.transform.position = At ("P" + i);
			Host.Frame ();
			// Arriving at P i sets index to i % 4, so P4 wraps to 0 and she is back at P1.
			Assert.Equal (i % 4, girl.index);
		}
		Assert.Equal (At ("P1"), girl.transform.position);
		girl.transform.position = new Vector3 (0, 0, -70);
		bear.transform.position = new Vector3 (0, 0, -50);
		Host.Frame ();
		Assert.Equal (true, girl.anim.parameters["run"]);
		bear.transform.position = new Vector3 (0, 0, -65);
		// With the bear 5 units away she shoots, and health loses 0.001 in the frame; an offset of
		// 0 measures without moving her.
		Step (girl, girl.transform.position, 0, 0.001f);
		Assert.Equal (true, girl.anim.parameters["shoting"]);
		Paused (girl, girl.transform.position, 0);
		// Walking from afar or running from the bear, she neither shoots nor, walking, runs.
		foreach (var (away, running) in new[] { (1000, false), (20, true) }) {
			bear.transform.position = girl.transform.position + new Vector3 (0, 0, 5);
			Host.Frame ();
			bear.transform.position = girl.transform.position + new Vector3 (0, 0, away);
			Host.Frame ();
			Assert.Equal ((false, running), ((bool)girl.anim.parameters["shoting"], (bool)girl.anim.parameters["run"]));
		}
		girl.IsDead = true;
		Host.Run (3.1f);
		Assert.True (Find<GameManager> ("GameManager").Animalkill.activeSelf);
		Assert.True (Find<GameManager> ("GameManager").GameOverPanel.activeSelf);
		Level (2);
		// In a fresh level 2, zero health sets her dead parameter.
		Health.value = 0;
		Host.Frame ();
		Assert.Equal (true, Find<GirlAI> ("Girl").anim.parameters["dead"]);
	}

	[Fact]
	public void J19to21_CowWalksItsRoundAndEachBystanderShotEndsTheGame () {
		var cow = Animal<mycow> (1);
		for (int i = 0; i < 3; i++) {
			cow.transform.position = At ("P" + (i + 1));
			// Arriving takes a frame, and the wrap back to P1 one more.
			Host.Run ((i < 2 ? 1 : 2) / 60f);
			var next = At ("P" + ((i + 1) % 3 + 1));
			float before = Vector3.Distance (cow.transform.position, next);
			Host.Frame ();
			// Each frame brings the cow 0.5/60 nearer the next point, so 10 units become about
			// 9.9917; the next point after P3 is P1, by (i + 1) % 3 + 1.
			Assert.Equal (before - 0.5f / 60, Vector3.Distance (cow.transform.position, next), 4);
		}
		// A bystander's death is set through a command by name and field; the kill notice shows
		// from 3 s to 6 s, and game over follows a frame later.
		foreach (var (n, name, field) in new[] { (1, "Cow", "isDead"), (3, "StandingGirl", "Dead"), (4, "StandingCow", "isDead") }) {
			var gm = Level (n);
			Program.Command ("set " + name + " " + field + " True");
			Host.Run (2.9f);
			Assert.False (gm.Animalkill.activeSelf);
			Host.Run (0.2f);
			Assert.True (gm.Animalkill.activeSelf);
			Host.Run (3);
			Assert.False (gm.Animalkill.activeSelf);
			Host.Frame ();
			Assert.True (gm.GameOverPanel.activeSelf);
		}
	}
}
