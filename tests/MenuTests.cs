/*
 * Runs the Loading and menu scenes and checks the splash timing, the panel each menu button leaves
 * showing, the exit dialog, the link buttons, the sound switches, the gun shop and level
 * selection. Menu loads the menu scene and returns its menu component after one frame. Ads and
 * URLs are checked through the lines printed during the current test alone.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The splash, the menu and the shop, through the example's Loading and menu scenes.
/// </summary>
public class MenuTests : GameTest {

	[Fact]
	public void J1_SplashLogsItsScreenThenAddsTheMenuOnTop4SecondsLater () {
		Host.Load ("Loading");
		// The screen is logged once, and the menu is added between 3.9 and 4.1 s while Loading
		// stays.
		Host.Run (3.9f);
		Assert.Equal (1, Printed ("screen Loading"));
		Assert.Null (GameObject.Find ("menu"));
		Host.Run (0.2f);
		Assert.NotNull (GameObject.Find ("menu"));
		Assert.NotNull (GameObject.Find ("Loading"));
	}

	[Fact]
	public void J2_EachMenuButtonLeavesItsOwnPanelAloneShowing () {
		var m = Menu ();
		var panels = new[] { m.Menupanel, m.Settingpanel, m.Escapepanel, m.Inventorypanel, m.Levelselectionpanel };
		// Each tuple holds a button, the only panel that should show afterwards, and whether the
		// back button shows.
		foreach (var (press, shown, back) in new (Action, GameObject, bool)[] { (m.Play, m.Levelselectionpanel, true), (m.back, m.Menupanel, false),
				(m.SelectGun, m.Levelselectionpanel, true), (m.Setting, m.Settingpanel, true), (m.Inventry, m.Inventorypanel, true) }) {
			press ();
			Host.Frame ();
			Assert.Equal (panels.Select (p => p == shown), panels.Select (p => p.activeSelf));
			Assert.Equal (back, m.BackButton.activeSelf);
		}
	}

	[Fact]
	public void J3_EscapeShowsTheExitDialogWithOneVideoNoGoesBackYesQuits () {
		var m = Menu ();
		m.Setting ();
		Host.Frame ();
		// Escape acts without a frame: the exit dialog replaces settings and one video ad is
		// printed.
		Program.Command ("key Escape 1");
		Assert.True (m.Escapepanel.activeSelf);
		Assert.False (m.Settingpanel.activeSelf);
		Assert.True (m.BackButton.activeSelf);
		Assert.Equal (1, Printed ("video ad shown"));
		Program.Command ("click Escapepanel No");
		Host.Frame ();
		Assert.True (m.Menupanel.activeSelf);
		// The video already took this menu's one ad.
		Assert.Equal (0, Printed ("interstitial shown"));
		m = Menu ();
		m.No ();
		m.No ();
		// On a fresh menu, two No calls print one interstitial between them.
		Assert.Equal (1, Printed ("interstitial shown"));
		m.Yes ();
		Assert.True (Host.quit);
	}

	[Fact]
	public void J4_EachLinkButtonOpensItsOwnUrl () {
		var m = Menu ();
		// Level (1) loads only after the six menu delegates are taken, and all seven links must
		// print different https URLs.
		foreach (var link in new Action[] { m.MoreGames, m.Fb, m.RateUs, m.RealCommando, m.DeadlySniper, m.RealLionHunter, Level (1).MoreGames })
			link ();
		Assert.Equal (7, output.ToString ().Split ('\n').Where (line => line.StartsWith ("OpenURL https://")).Distinct ().Count ());
	}

	[Fact]
	public void J5_SoundAndMusicSwitchesFlipTheSavedFlagsAndTheMusicFollows () {
		Menu ();
		var music = Find<MusicManager> ("MusicManager");
		var audio = music.GetComponent<AudioSource> ();
		// Both flags start as True; each round flips both, so the first round saves False and
		// stops the music, and the second restores both.
		Assert.Equal (("True", "True"), (PlayerPrefs.GetString ("SoundOn"), PlayerPrefs.GetString ("MusicOn")));
		foreach (var on in new[] { false, true }) {
			music.SoundOnOff ();
			music.MusicOnOff ();
			Host.Frame ();
			Assert.Equal (on.ToString (), PlayerPrefs.GetString ("SoundOn"));
			Assert.Equal (on.ToString (), PlayerPrefs.GetString ("MusicOn"));
			// Each switch has on and off images, and exactly one of them shows.
			Assert.Equal (new[] { on, !on, on, !on }, new[] { music.SoundOn, music.SoundOff, music.MusicOn, music.MusicOff }.Select (i => i.activeSelf));
			Assert.Equal (on, audio.isPlaying);
		}
	}

	[Fact]
	public void J6_GunShopPicksPanelsAndBuysAtItsPrices () {
		Menu ().Inventry ();
		Host.Run (0.05f);
		var shop = Find<Inventory> ("Inventory");
		var panels = new[] { shop.ShortGunPanel, shop.Mp5Panel, shop.Ak47Panel, shop.SniperPanel };
		var buttons = new[] { "ShortGun", "MP5", "AK47", "SNIPER" };
		for (int i = 0; i < 4; i++) {
			Host.Send (shop.gameObject, buttons[i]);
			Host.Frame ();
			Assert.Equal (panels.Select (p => p == panels[i]), panels.Select (p => p.activeSelf));
		}
		// SNIPER, the last gun picked, costs 400, so 399 only shows Notenough1 and leaves the
		// score unchanged; the notice hides by 2.1 s.
		ScoreCounter.score = 399;
		shop.Equip ();
		Assert.True (shop.Notenough1.activeSelf);
		Assert.Equal (399, ScoreCounter.score);
		Host.Run (2.1f);
		Assert.False (shop.Notenough1.activeSelf);
		// Paying exactly the price leaves 0, saves the flag (under Sniper for the SNIPER button)
		// and swaps equip for equiped.
		foreach (var (gun, price, equip, equiped, saved) in new[] { ("ShortGun", 100, shop.Equip1, shop.Equiped2, "ShortGun"),
				("AK47", 200, shop.Equip2, shop.Equiped3, "AK47"), ("SNIPER", 400, shop.Equip3, shop.Equiped4, "Sniper") }) {
			Host.Send (shop.gameObject, gun);
			ScoreCounter.score = price;
			Host.Frame ();
			Assert.True (equip.activeSelf);
			shop.Equip ();
			Host.Frame ();
			Assert.Equal (0, ScoreCounter.score);
			Assert.Equal ("True", PlayerPrefs.GetString (saved));
			Assert.True (equiped.activeSelf);
			Assert.False (equip.activeSelf);
		}
	}

	[Fact]
	public void J7_OnlyFlaggedLevelsOpenAndAButtonStartsItsLevel () {
		Host.Load ("Loading");
		Host.Run (4.1f);
		PlayerPrefs.SetInt ("Level2", 1);
		// A flag of 1 opens Level2, while Level3 with 2 stays locked.
		PlayerPrefs.SetInt ("Level3", 2);
		Program.Command ("click Menupanel Play");
		Host.Run (0.05f);
		Assert.Equal (new[] { true, false, false, true }, new[] { "Level2", "Lock2", "Level3", "Lock3" }.Select (n => GameObject.Find (n) != null));
		// The locked button keeps the selection panel; the open one moves to Loading, logs once,
		// shows one interstitial and sets level 2, and that scene loads on the next frame.
		Program.Command ("click Lock3 LevelNo3");
		Assert.Equal ("Levelselectionpanel", menu.panel);
		Program.Command ("click Level2 LevelNo2");
		Assert.Equal ("Loading", menu.panel);
		Assert.Equal (1, Printed ("screen Level Two"));
		Assert.Equal (1, Printed ("interstitial shown"));
		Assert.Equal (2, LevelSelection.LevelNo);
		Host.Frame ();
		Assert.Equal (2, Application.loadedLevel);
		Assert.NotNull (GameObject.Find ("GameManager"));
	}
}
