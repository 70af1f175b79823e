/*
 * Runs the level menu: it unlocks buttons from saved progress and starts the chosen level. Every
 * frame, Update reads the int keys Level2 to Level10 from PlayerPrefs and shows either each level
 * button or its lock. Level1 is never touched. Each LevelNoN handler runs the same steps: set
 * menu.panel to Loading, log a named analytics screen, load and show an interstitial ad, store N
 * in the static LevelNo, and start loading the GamePlay scene asynchronously.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;

	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;



	/// <summary>
	/// This is static, so the chosen number stays set after the GamePlay scene replaces this one.
	/// Only the LevelNoN handlers write it.
	/// </summary>
	public static int LevelNo;
	public string panel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only the value 1 unlocks a level. A missing key reads as 0, so a level stays locked
		// until 1 is stored under its key.
		if (PlayerPrefs.GetInt ("Level2") == 1) {
			Level2.gameObject.SetActive (true);
			Lock2.gameObject.SetActive (false);
		} else {
			Level2.gameObject.SetActive (false);
			Lock2.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level3") == 1) {
			Level3.gameObject.SetActive (true);
			Lock3.gameObject.SetActive (false);
		} else {
			Level3.gameObject.SetActive (false);
			Lock3.gameObject.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("Level4") == 1) {
			Level4.gameObject.SetActive (true);
			Lock4.gameObject.SetActive (false);
		} else {
			Level4.gameObject.SetActive (false);
			Lock4.gameObject.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("Level5") == 1) {
			Level5.gameObject.SetActive (true);
			Lock5.gameObject.SetActive (false);
		} else {
			Level5.gameObject.SetActive (false);
			Lock5.gameObject.SetActive (true);
		}
		
		if (PlayerPrefs.GetInt ("Level6") == 1) {
			Level6.gameObject.SetActive (true);
			Lock6.gameObject.SetActive (false);
		} else {
			Level6.gameObject.SetActive (false);
			Lock6.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level7") == 1) {
			Level7.gameObject.SetActive (true);
			Lock7.gameObject.SetActive (false);
		} else {
			Level7.gameObject.SetActive (false);
			Lock7.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level8") == 1) {
			Level8.gameObject.SetActive (true);
			Lock8.gameObject.SetActive (false);
		} else {
			Level8.gameObject.SetActive (false);
			Lock8.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level9") == 1) {
			Level9.gameObject.SetActive (true);
			Lock9.gameObject.SetActive (false);
		} else {
			Level9.gameObject.SetActive (false);
			Lock9.gameObject.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Level10") == 1) {
			Level10.gameObject.SetActive (true);
			Lock10.gameObject.SetActive (false);
		} else {
			Level10.gameObject.SetActive (false);
			Lock10.gameObject.SetActive (true);
		}

	}


	public void LevelNo1 ()
	{
		menu.panel="Loading";
		// The analytics call is skipped when no GoogleAnalytics instance exists, and the level
		// still starts.
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level one");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		// LevelNo is set before the scene load begins, so it already holds 1 when GamePlay starts.
		LevelNo = 1;
		// The load is asynchronous, so this method returns before GamePlay is running.
		Application.LoadLevelAsync ("GamePlay");

	}

	/// <summary>
	/// Same sequence as LevelNo1, logging Level Two and storing 2.
	/// </summary>
	public void LevelNo2 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Two");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 2;
		Application.LoadLevelAsync ("GamePlay");
		
	}

	/// <summary>
	/// Same sequence, logging Level Three and storing 3.
	/// </summary>
	public void LevelNo3 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Three");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 3;
		Application.LoadLevelAsync ("GamePlay");
		
	}

	/// <summary>
	/// Same sequence, logging Level Four and storing 4.
	/// </summary>
	public void LevelNo4 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Four");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 4;
		Application.LoadLevelAsync ("GamePlay");
		
	}

	/// <summary>
	/// Same sequence, logging Level Five and storing 5.
	/// </summary>
	public void LevelNo5 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Five");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 5;
		Application.LoadLevelAsync ("GamePlay");
		
		
	}
	/// <summary>
	/// Same sequence, logging Level Six and storing 6.
	/// </summary>
	public void LevelNo6 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Six");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 6;
		Application.LoadLevelAsync ("GamePlay");
		
	}
	/// <summary>
	/// Same sequence, logging Level Seven and storing 7.
	/// </summary>
	public void LevelNo7 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Seven");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 7;
		Application.LoadLevelAsync ("GamePlay");
		
	}
	/// <summary>
	/// Same sequence, logging Level Eight and storing 8.
	/// </summary>
	public void LevelNo8 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Eight");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 8;
		Application.LoadLevelAsync ("GamePlay");
		
	}
	/// <summary>
	/// Same sequence, logging Level Nine and storing 9.
	/// </summary>
	public void LevelNo9 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Nine");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 9;
		Application.LoadLevelAsync ("GamePlay");
		
	}
	/// <summary>
	/// Same sequence, logging Level Ten and storing 10.
	/// </summary>
	public void LevelNo10 ()
	{
		menu.panel="Loading";
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Level Ten");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNo = 10;
		Application.LoadLevelAsync ("GamePlay");
		
	}
}
