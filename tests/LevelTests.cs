/*
 * Loads GamePlay at chosen level numbers and checks spawning, level completion, game over, the
 * pause panel, the HUD and the van's route. Level sets LevelSelection.LevelNo before loading, so
 * each scene is read one frame after it starts. Ad and log lines are counted through the output
 * that GameTest captures, and that output is cleared between rounds that count them again.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A level's course, through the example's GamePlay scene.
/// </summary>
public class LevelTests : GameTest {

	[Fact]
	public void J8_EachLevelSpawnsItsAnimalsAndShowsItsGroup () {
		// Each entry holds the prefab for level n, the number of clones after the first frame, and
		// the targets remaining.
		var table = new[] { ("Boar", 1, 5), ("Bear", 5, 5), ("Wolf", 4, 4), ("Lion", 3, 3), ("Boar", 1, 8), ("Bear", 7, 7), ("Wolf", 8, 8), ("Lion", 10, 10), ("Wolf", 10, 10), ("Lion", 13, 13) };
		for (int n = 1; n <= 10; n++) {
			var gm = Level (n);
			var (animal, spawned, targets) = table[n - 1];
			Assert.Equal (spawned, Count (animal + "(Clone)"));
			Assert.Equal (targets, GameManager.DinoRemained);
			foreach (var group in new[] { gm.BoarLevel, gm.BearLevel, gm.WolfLevel, gm.LionLevel })
				Assert.Equal (group.name == animal + "Level", group.activeSelf);
			// Only that animal's Level group shows, and only levels 1 and 5 have a timer.
			Assert.Equal (n == 1 || n == 5, gm.Timer.activeSelf);
		}
		Level (5);
		Assert.InRange (GameManager.totalTime, 239.9f, 240);
		// A second boar appears between 11.9 and 12.1 s, while the timer falls by about 12; for
		// example, 240 − 12.1 = 227.9.
		Host.Run (11.9f);
		Assert.Equal (1, Count ("Boar(Clone)"));
		Host.Run (0.2f);
		Assert.Equal (2, Count ("Boar(Clone)"));
		Assert.InRange (GameManager.totalTime, 227.8f, 228);
	}

	[Fact]
	public void J9_AllKillsShowLevelCompleteOnceWithOneInterstitialAndOpenTheNextLevel () {
		Scenes.Place ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		// Level 10 may set none of Level2 to Level10, and level 3 only Level4; running 10 first
		// keeps flags from the first round out of the second.
		foreach (var n in new[] { 10, 3 }) {
			var gm = Level (n);
			// Making kills equal the remaining count completes the level.
			GameManager.DinoKilled = GameManager.DinoRemained;
			Host.Run (2.9f);
			Assert.False (gm.LevelCompletePanel.activeSelf);
			Host.Run (0.2f);
			Assert.True (gm.LevelCompletePanel.activeSelf);
			Assert.Equal ((1, 1), (Printed ("interstitial shown"), Printed ("Level Completed")));
			for (int level = 2; level <= 10; level++)
				Assert.Equal (level == n + 1 ? 1 : 0, PlayerPrefs.GetInt ("Level" + level));
			output.GetStringBuilder ().Clear ();
		}
	}

	[Fact]
	public void J10_HealthOrTimerAtZeroShowsGameOverOnce3SecondsLaterAndStopsTime () {
		Scenes.Place ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		foreach (var timed in new[] { false, true }) {
			// The timed case uses level 1, which has a timer; the other case empties the health
			// bar of level 2.
			var gm = Level (timed ? 1 : 2);
			if (timed)
				GameManager.totalTime = 0.01f;
			else
				Find<UIProgressBar> ("healthbar").value = 0;
			Host.Run (2.9f);
			Assert.False (gm.GameOverPanel.activeSelf);
			Host.Run (0.2f);
			Assert.True (gm.GameOverPanel.activeSelf);
			Assert.Equal ((0, 1), (Time.timeScale, Printed ("GameOver")));
			output.GetStringBuilder ().Clear ();
		}
	}

	[Fact]
	public void J11_PauseMenuButtons () {
		var gm = Level (1);
		foreach (var back in new[] { "Resume", "No" }) {
			Program.Command ("click GamePanel Pause");
			Host.Frame ();
			Assert.True (gm.PausePanel.activeSelf);
			Assert.Equal (0, Time.timeScale);
			Program.Command ("click PausePanel " + back);
			Host.Frame ();
			Assert.True (gm.GamePanel.activeSelf);
			Assert.Equal (1, Time.timeScale);
		}
		// Both Resume and No return to play at time scale 1, and the two pauses print two video
		// ads.
		Assert.Equal (2, Printed ("video ad shown"));
		gm.Restart ();
		Host.Frame ();
		var again = Find<GameManager> ("GameManager");
		Assert.NotSame (gm, again);
		// NextLevel on the reloaded manager moves to level 2 with its 5 bears.
		again.NextLevel ();
		Host.Run (0.05f);
		Assert.Equal (2, LevelSelection.LevelNo);
		Assert.Equal (5, Count ("Bear(Clone)"));
		Program.Command ("click GamePanel Pause");
		Host.Frame ();
		Program.Command ("click PausePanel Home");
		Host.Frame ();
		Assert.Equal ((1, 1f), (Application.loadedLevel, Time.timeScale));
		// Home loaded scene 1 with time restored; Yes on the first manager still quits.
		gm.Yes ();
		Assert.True (Host.quit);
	}

	[Fact]
	public void J12_HudShowsScoreDollarsTargetsAndTimerAndSavesTheScore () {
		PlayerPrefs.SetInt ("scorePref", 95);
		Level (1);
		GameManager.totalTime = 65.5f;
		Host.Frame ();
		var hud = Find<ScoreCounter> ("ScoreCounter");
		// 65.5 s shows as 1:5, whole minutes then unpadded seconds; 95 points show as 9 dollars,
		// and scorecoins puts the score and the dollars on two lines.
		Assert.Equal (new[] { "     95", "   9", " Targets : 5", "   95\n   9", "1:5" },
			new[] { hud.scoreLabel.text, hud.scoreInDollars.text, hud.dinoRemained.text, hud.scorecoins.text, hud.Timer.text });
		ScoreCounter.score += 10;
		Host.Frame ();
		Assert.Equal (105, PlayerPrefs.GetInt ("scorePref"));
	}

	[Fact]
	public void J22_TheVanDrivesP1P2P3AtSpeed3ThenStartsAgainAtP1 () {
		Level (1);
		var van = Find<VanAI> ("Van");
		var points = new[] { At ("P1"), At ("P2"), At ("P3") };
		// Route stops once the van's index is back at 0 while it is still bound for P3; the route
		// must be exactly P1, P2, P3, ending within 0.1 of P1.
		Assert.Equal (points, Route (van.agent, () => van.index == 0 && van.agent.destination.Equals (points[2])));
		Assert.Equal (3, van.agent.speed);
		Assert.True (Vector3.Distance (points[0], van.transform.position) < 0.1f);
	}
}
