/*
 * Sets up and runs one level from LevelSelection.LevelNo. Start loads the Boar, Bear, Wolf and
 * Lion prefabs from Resources, picks the kill target, clock and level banner, and spawns animals
 * at random points among SpawanPoint1 to SpawanPoint14. Update turns the static DinoKilled, which
 * the animal scripts raise, into DinoRemained, runs the clock, ends the level once as a win or a
 * loss, and each frame shows the panel named by Panel with a matching Time.timeScale. Button
 * methods change Panel, load scenes or quit; Complete and Over wait three seconds, show one
 * interstitial and switch Panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;


public class GameManager : MonoBehaviour {
	
	public GameObject   PausePanel ;
	
	public GameObject   LevelCompletePanel ;
		
	public GameObject   GameOverPanel ;
	
	public GameObject   Player ;
	
	public GameObject   CFPP ;
	
	/// <summary>
	/// Names the screen state; Update applies it every frame, and BearAI reads it to hold its
	/// health drain. Values other than GamePanel, PausePanel, LevelCompletePanel and GameOverPanel
	/// leave the panels and timeScale as they are.
	/// </summary>
	public string        Panel;
	
	public GameObject    GamePanel;
	
	public GameObject    Animalkill ;  
	
	/// <summary>
	/// Static, so it outlives scene loads; Start resets it to 0 so kills from an earlier run don't
	/// count.
	/// </summary>
	public static int   DinoKilled ; 
	
	int   totalDino;
	
	/// <summary>
	/// Seconds between extra boar spawns in levels 1 and 5, and also the delay before the first
	/// extra one.
	/// </summary>
	public float spawntime = 12f;
	
	public static int  DinoRemained ;
	
	public GameObject   Lion ;
	
	public GameObject[]    SpawanPoints ;
	
	public UIProgressBar  healthbar;
	
	public GameObject  Bear;
	
	public GameObject  Boar;
	
	public GameObject Wolf;
	
	/// <summary>
	/// Cleared after the first interstitial, so Complete and Over show at most one ad per scene.
	/// </summary>
	public bool  togleAds;
	
	bool  levelEnded ;
	
	public GameObject  LionLevel ;
	
	public GameObject  BearLevel;
	
	public GameObject  BoarLevel;
		
	public GameObject WolfLevel;
	
	/// <summary>
	/// Seconds left in levels 1 and 5; in other levels it only grows, by one per frame.
	/// </summary>
	public static float  totalTime;
	
	public GameObject  Timer;
	
		
	
	// Use this for initialization
	void Start () 
	{
		Player = GameObject.FindWithTag ("Player");
		
		togleAds = true;
		
		if (GoogleAnalytics.instance) {
		GoogleAnalytics.instance.LogScreen ("Playing Game");
		}
		
		if (Advertisement.isSupported) { //Checking if platform is supported
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false); 
		} 
		
		else 
		{
			Debug.Log("Platform not supported");
		}
		
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		Panel = "GamePanel";
		DinoKilled = 0;
		healthbar = (UIProgressBar) FindObjectOfType(typeof(UIProgressBar));
		Animalkill.gameObject.SetActive (false);
		
		
		
		SpawanPoints = new GameObject[14];
		for (int i = 0; i < 14 ; i++) 
			{
				SpawanPoints [i] = GameObject.Find ("SpawanPoint" + (i + 1));
			}
		
		Lion = Resources.Load ("Lion") as GameObject;
		Boar = Resources.Load ("Boar") as GameObject;
		Bear = Resources.Load ("Bear") as GameObject;
		Wolf = Resources.Load ("Wolf") as GameObject;
		
		
		
	if (LevelSelection.LevelNo == 1)
		{
			
			// Level 1 needs 5 kills in 120 seconds. One boar spawns now and spawn adds one every
			// spawntime seconds; with the default 12, that is ten more by the time the clock runs
			// out.
			totalDino = 5;
			totalTime = 120f;
			Timer.SetActive (true);
			BoarLevel.gameObject.SetActive(true);
			LionLevel.gameObject.SetActive (false);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (false);
			// Random.Range on ints excludes the upper bound, giving an index from 0 to 13; points
			// may repeat, so animals can spawn on top of each other.
			int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Boar, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
				InvokeRepeating ("spawn", spawntime, spawntime);
		} // Level1
		
			if(LevelSelection.LevelNo ==2)
		{
			
			// Levels 2 to 4 and 6 to 10 have no clock, and all totalDino animals spawn at once.
			totalDino = 5;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (false);
			BearLevel.gameObject.SetActive (true);
			WolfLevel.gameObject.SetActive (false);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Bear, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		} // Level2
		
		if(LevelSelection.LevelNo ==3)
		{
			
			totalDino = 4;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (false);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (true);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Wolf, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		} // Level3
		
		if(LevelSelection.LevelNo ==4)
		{
			
			totalDino = 3;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (true);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (false);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Lion, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		} // Level4
		
		if(LevelSelection.LevelNo ==5)
		{
			// Level 5 repeats level 1 with 8 kills and 240 seconds; with the default spawntime,
			// about twenty boars arrive after the first.
			totalDino = 8;
			totalTime = 240f;
			Timer.SetActive (true);
			BoarLevel.gameObject.SetActive(true);
			LionLevel.gameObject.SetActive (false);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (false);
			int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Boar, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
				InvokeRepeating ("spawn", spawntime, spawntime);
		} // Level5
		
		if(LevelSelection.LevelNo ==6)
		{
			totalDino = 7;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (false);
			BearLevel.gameObject.SetActive (true);
			WolfLevel.gameObject.SetActive (false);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Bear, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		} // Level6
		
		if(LevelSelection.LevelNo ==7)
		{
			totalDino = 8;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (false);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (true);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Wolf, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		} // Level7
		
		if(LevelSelection.LevelNo ==8)
		{
			totalDino = 10;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (true);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (false);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Lion, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		} // Level8
		
		if(LevelSelection.LevelNo ==9)
		{
			totalDino = 10;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (false);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (true);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Wolf, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		}//Level9
		
		if(LevelSelection.LevelNo ==10)
		{
			totalDino = 13;
			Timer.SetActive (false);
			BoarLevel.gameObject.SetActive(false);
			LionLevel.gameObject.SetActive (true);
			BearLevel.gameObject.SetActive (false);
			WolfLevel.gameObject.SetActive (false);
			
			for(int i=0; i< totalDino;i++)
			{
				int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Lion, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
			}
		} // Level10
		
		
	} // Start
	
	void Update () 
		{	
			// Recomputed each frame from the static count the animals raise; it reaches 0 or below
			// once enough have died.
			DinoRemained = totalDino - DinoKilled ;
			
			if (LevelSelection.LevelNo == 1 || LevelSelection.LevelNo == 5) {
				// The last step can leave it just below zero, for example 0.01 - 0.016 = -0.006,
				// which the loss check's <= 0 catches.
				if (totalTime > 0) {
					
					totalTime -= Time.deltaTime;
				}
			}
			
			else
			{
				// Counts up one per frame, so it never meets the time-out test in levels without a
				// clock.
				totalTime ++;
			}
			
			// Holds on every frame once the kills are met; levelEnded starts Complete, or Over below,
			// only once. togleAds keeps the interstitial to one.
			if ((DinoRemained <= 0) && (healthbar.value > 0) && (totalTime != 0) && !levelEnded) 
			{ 	
				levelEnded = true ;
				StartCoroutine("Complete");
				
				// A win unlocks the next level by storing 1 under its PlayerPrefs key; level 10
				// has no next key to set.
				if (LevelSelection.LevelNo == 1) {
				PlayerPrefs.SetInt ("Level2" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 2) {
				PlayerPrefs.SetInt ("Level3" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 3) {
				PlayerPrefs.SetInt ("Level4" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 4) {
				PlayerPrefs.SetInt ("Level5" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 5) {
				PlayerPrefs.SetInt ("Level6" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 6) {
				PlayerPrefs.SetInt ("Level7" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 7) {
				PlayerPrefs.SetInt ("Level8" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 8) {
				PlayerPrefs.SetInt ("Level9" , 1 );
			}
			
			else if (LevelSelection.LevelNo == 9) {
				PlayerPrefs.SetInt ("Level10" , 1 );
			}
			
			}
			
			// Runs after the win check, so on a frame where the last kill and the time-out
			// coincide the win comes first: with totalTime at -0.006, the win test's != 0 still
			// passes.
			if (((healthbar.value <= 0 ) || (totalTime <= 0 )) && !levelEnded) 
			{
				levelEnded = true ;
				StartCoroutine ("Over");			
			}
			
			
			
				// A timeScale of 0 freezes Time.deltaTime, WaitForSeconds and the spawn repeat,
				// but this Update still runs, which is how Resume and No bring play back.
				if (Panel == "GamePanel") 
		{
			Time.timeScale = 1 ;
			PausePanel.gameObject.SetActive (false);
			LevelCompletePanel.gameObject.SetActive (false);
			GameOverPanel.gameObject.SetActive (false);
			GamePanel.gameObject.SetActive (true);
			// The player and CFPP are enabled only in the GamePanel state, so they are off behind
			// every other panel.
			Player.gameObject.SetActive (true);
			CFPP.gameObject.SetActive (true);
			
		}
		
		else if (Panel == "PausePanel") 
		{
			Time.timeScale = 0 ;
			PausePanel.gameObject.SetActive (true);
			LevelCompletePanel.gameObject.SetActive (false);
			GameOverPanel.gameObject.SetActive (false);
			GamePanel.gameObject.SetActive (false);
			Player.gameObject.SetActive (false);
			CFPP.gameObject.SetActive (false);
		} // Pause Panel
		
		else if (Panel == "LevelCompletePanel") 
		{
			Time.timeScale = 0 ;
			PausePanel.gameObject.SetActive (false);
			LevelCompletePanel.gameObject.SetActive (true);
			GameOverPanel.gameObject.SetActive (false);
			GamePanel.gameObject.SetActive (false);
			Player.gameObject.SetActive (false);
			CFPP.gameObject.SetActive (false);
		} // LevelComplete Panel
		
		else if (Panel == "GameOverPanel") 
		{
			Time.timeScale = 0 ;
			PausePanel.gameObject.SetActive (false);
			LevelCompletePanel.gameObject.SetActive (false);
			GameOverPanel.gameObject.SetActive (true);
			GamePanel.gameObject.SetActive (false);
			Player.gameObject.SetActive (false);
			CFPP.gameObject.SetActive (false);
		} // GameOver Panel
		
		}
			
		
	public void Pause(){
		
		// Shows a Unity Ads video only if one is ready; pausing goes ahead either way.
		if (Advertisement.isReady ()) 
			{
				Advertisement.Show ();
			}
		
		Panel = "PausePanel";
	}
	
	public void Restart(){
		
		// Reloading the scene runs Start again, which resets DinoKilled, Panel and togleAds.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void Resume(){
		
		// Time stays stopped here; the next Update sees GamePanel and sets timeScale back to 1.
		Time.timeScale = 0 ;
		Panel = "GamePanel";
	}
	
	public void Home(){
		
		// Game time runs again in the menu; Panel keeps Update from stopping it before the load.
		Time.timeScale = 1 ;
		Panel = "GamePanel";
		Application.LoadLevel ("menu");
	}
	
	public void MoreGames () 
		{
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
		}
	
	/// <summary>
	/// Yes quits the application; No below just returns to GamePanel.
	/// </summary>
	public void Yes(){
		Application.Quit();
	}
	
	public void No(){
		Panel = "GamePanel";
	}
	
	/// <summary>
	/// Moves LevelSelection.LevelNo up by one and reloads the same scene, whose Start then builds
	/// the next level.
	/// </summary>
	public void NextLevel(){
		
		int temp = LevelSelection.LevelNo;
		
		
		if (LevelSelection.LevelNo == temp) {
			
			LevelSelection.LevelNo = LevelSelection.LevelNo + 1 ;
		}
		
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// Logs the screen, waits 3 seconds of game time, shows the ad once, then switches Panel. Play
	/// goes on during the wait, but levelEnded already blocks Over, so health lost in that time
	/// can't turn the win into a loss.
	/// </summary>
	private IEnumerator Complete()
	{
		if (GoogleAnalytics.instance) {
		GoogleAnalytics.instance.LogScreen ("Level Completed");
		}
		
		
		yield return new WaitForSeconds (3F);
		
		if (togleAds) 
		{
			AdmobAd.Instance().LoadInterstitialAd(true);
			AdmobAd.Instance().ShowInterstitialAd();
			togleAds = false;
		}

		Panel = "LevelCompletePanel";
	} // complete
	
	/// <summary>
	/// Same order as Complete, for a loss; levelEnded lets only one of the two start.
	/// </summary>
	private IEnumerator Over()
	{
		if (GoogleAnalytics.instance) {
		GoogleAnalytics.instance.LogScreen ("GameOver");	
		}
		
		yield return new WaitForSeconds (3F);
		
		if (togleAds) 
		{
			AdmobAd.Instance().LoadInterstitialAd(true);
			AdmobAd.Instance().ShowInterstitialAd();
			togleAds = false;
		}
		
		Panel = "GameOverPanel";
	} // over
	
	/// <summary>
	/// Called by name through InvokeRepeating, so renaming it stops the boar spawns; each call adds
	/// one boar at a random point.
	/// </summary>
	void spawn(){
		
		int whereToSpawn = Random.Range(0,SpawanPoints.Length);
				Instantiate (Boar, SpawanPoints[whereToSpawn].transform.position,SpawanPoints[whereToSpawn].transform.rotation);
	} // spawn
	
	
}
