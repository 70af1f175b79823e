/*
 * Runs the main menu: the static panel string names the visible screen, and the button handlers
 * only change that string. Every frame, Update shows the matching panel and hides the rest. Start
 * logs the screen to Google Analytics when an instance exists, initialises Unity Ads where they
 * are supported, and preloads an AdMob interstitial. The togel flag allows one ad per menu
 * instance, shared between the Escape key and the No button.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class menu : MonoBehaviour
{
	public GameObject Menupanel;

	public GameObject Settingpanel;

	public GameObject Escapepanel;

	public GameObject Inventorypanel;

	public GameObject Levelselectionpanel;

	/// <summary>
	/// This field is static, so every menu instance shares it and Start resets it. A string that
	/// matches no case leaves the panels as they are.
	/// </summary>
	public static string panel;

	public GameObject BackButton;

	public GameObject load;

	public bool togel;

	private void Start()
	{
		togel = true;
		if ((bool)GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Main-Menu");
		}
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}
		else
		{
			UnityEngine.Debug.Log("Platform not supported");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		panel = "Menupanel";
	}

	private void Update()
	{
		// GetKey is true on every frame the key is held, so this block runs repeatedly; togel
		// makes the ad show at most once.
		if (Input.GetKey(KeyCode.Escape))
		{
			if (togel && Advertisement.isReady())
			{
				Advertisement.Show();
			}
			togel = false;
			panel = "Escapepanel";
		}
		switch (panel)
		{
		case "Menupanel":
			load.gameObject.SetActive(value: false);
			Menupanel.SetActive(value: true);
			Settingpanel.SetActive(value: false);
			Escapepanel.SetActive(value: false);
			Levelselectionpanel.SetActive(value: false);
			Inventorypanel.SetActive(value: false);
			BackButton.SetActive(value: false);
			break;
		case "Settingpanel":
			load.gameObject.SetActive(value: false);
			Menupanel.SetActive(value: false);
			Settingpanel.SetActive(value: true);
			Escapepanel.SetActive(value: false);
			Levelselectionpanel.SetActive(value: false);
			Inventorypanel.SetActive(value: false);
			BackButton.gameObject.SetActive(value: true);
			break;
		// This case leaves BackButton in whatever state the previous panel set.
		case "Escapepanel":
			load.gameObject.SetActive(value: false);
			Menupanel.SetActive(value: false);
			Settingpanel.SetActive(value: false);
			Escapepanel.SetActive(value: true);
			Levelselectionpanel.SetActive(value: false);
			Inventorypanel.SetActive(value: false);
			break;
		case "Levelselectionpanel":
			load.gameObject.SetActive(value: false);
			Menupanel.SetActive(value: false);
			Settingpanel.SetActive(value: false);
			Escapepanel.SetActive(value: false);
			Levelselectionpanel.SetActive(value: true);
			Inventorypanel.SetActive(value: false);
			BackButton.SetActive(value: true);
			break;
		case "Inventorypanel":
			load.gameObject.SetActive(value: false);
			Menupanel.SetActive(value: false);
			Settingpanel.SetActive(value: false);
			Escapepanel.SetActive(value: false);
			Levelselectionpanel.SetActive(value: false);
			Inventorypanel.SetActive(value: true);
			BackButton.SetActive(value: true);
			break;
		// No method in this class sets Loading, but panel is a public static field and can take
		// this value from outside the class.
		case "Loading":
			load.gameObject.SetActive(value: true);
			Menupanel.SetActive(value: false);
			Settingpanel.SetActive(value: false);
			Escapepanel.SetActive(value: false);
			Levelselectionpanel.SetActive(value: false);
			Inventorypanel.SetActive(value: false);
			BackButton.SetActive(value: false);
			break;
		}
	}

	public void Setting()
	{
		panel = "Settingpanel";
	}

	public void Inventry()
	{
		panel = "Inventorypanel";
	}

	public void Play()
	{
		panel = "Levelselectionpanel";
	}

	/// <summary>
	/// These handlers open external pages with Application.OpenURL and leave panel unchanged.
	/// </summary>
	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
	}

	public void Fb()
	{
		Application.OpenURL("https://www.facebook.com/brisaren");
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.valmevan.african.tourist.rescue.freegames");
	}

	public void back()
	{
		panel = "Menupanel";
	}

	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void Yes()
	{
		Application.Quit();
	}

	public void No()
	{
		// Once Escape has cleared togel, this block is skipped, so the AdMob interstitial never
		// follows a Unity ad.
		if (togel)
		{
			AdmobAd.Instance().LoadInterstitialAd(true);
			AdmobAd.Instance().ShowInterstitialAd();
		}
		togel = false;
		panel = "Menupanel";
	}

	public void SelectGun()
	{
		panel = "Levelselectionpanel";
	}

	public void RealCommando()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.valmevan.real.commando.mission.assault.freegames");
	}

	public void DeadlySniper()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.valmevan.deadly.sniper.modern.action2015.shooting");
	}

	public void RealLionHunter()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.valmevan.lion.real.shooting.hunting.action.attack3d");
	}
}
