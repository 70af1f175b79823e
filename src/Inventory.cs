/*
 * Runs a gun shop screen. The button handlers set GunPanel, Update shows the matching panel each
 * frame, and Equip buys the gun on show if the shared ScoreCounter.score covers its price.
 * Ownership is stored in PlayerPrefs as the string "True" under ShortGun, AK47 or Sniper. Update
 * reads those keys every frame to choose between each gun's Equiped and Equip markers. The switch
 * runs first, so the PlayerPrefs block always overrides its choices for Equiped2–4 and Equip1–3.
 * Only the panels and Equiped1 keep what the switch sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Inventory : MonoBehaviour {
	public GameObject ShortGunPanel;
	public GameObject Mp5Panel;
	public GameObject Ak47Panel;
	public GameObject SniperPanel;
	public GameObject Back;
	public string GunPanel;
	public GameObject Notenough1;
	public GameObject Equiped1;
	public GameObject Equiped2;
	public GameObject Equiped3;
	public GameObject Equiped4;
	public GameObject Equip1;
	public GameObject Equip2;
	public GameObject Equip3;

	private static Dictionary<string,int> GunsWithScores;

	void Start () {
		// The screen opens on the MP5 panel, which has no price branch in Equip.
		GunPanel = "Mp5Panel";
		Notenough1.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		switch (GunPanel) {
		case "Mp5Panel":
			Mp5Panel.gameObject.SetActive (true);
			ShortGunPanel.gameObject.SetActive (false);
			Ak47Panel.gameObject.SetActive (false);
			SniperPanel.gameObject.SetActive (false);
			Equiped1.gameObject.SetActive (true);
			Equiped2.gameObject.SetActive (false);
			Equiped3.gameObject.SetActive (false);
			Equiped4.gameObject.SetActive (false);
			break;
		case "ShortGunPanel":
			ShortGunPanel.gameObject.SetActive (true);
			Mp5Panel.gameObject.SetActive (false);
			Ak47Panel.gameObject.SetActive (false);
			SniperPanel.gameObject.SetActive (false);
			Equiped1.gameObject.SetActive (false);
			Equiped2.gameObject.SetActive (true);
			Equiped3.gameObject.SetActive (false);
			Equiped4.gameObject.SetActive (false);
			Equip1.gameObject.SetActive (true);
			Equip2.gameObject.SetActive (false);
			Equip3.gameObject.SetActive (false);
			break;
		case "Ak47Panel":
			ShortGunPanel.gameObject.SetActive (false);
			Mp5Panel.gameObject.SetActive (false);
			Ak47Panel.gameObject.SetActive (true);
			SniperPanel.gameObject.SetActive (false);
			Equiped1.gameObject.SetActive (false);
			Equiped2.gameObject.SetActive (false);
			Equiped3.gameObject.SetActive (true);
			Equiped4.gameObject.SetActive (false);
			Equip1.gameObject.SetActive (false);
			Equip2.gameObject.SetActive (true);
			Equip3.gameObject.SetActive (false);
			break;
		case "SniperPanel":
			ShortGunPanel.gameObject.SetActive (false);
			Mp5Panel.gameObject.SetActive (false);
			Ak47Panel.gameObject.SetActive (false);
			SniperPanel.gameObject.SetActive (true);
			Equiped1.gameObject.SetActive (false);
			Equiped2.gameObject.SetActive (false);
			Equiped3.gameObject.SetActive (false);
			Equiped4.gameObject.SetActive (true);
			Equip1.gameObject.SetActive (false);
			Equip2.gameObject.SetActive (false);
			Equip3.gameObject.SetActive (true);
			break;
		  }
		// A missing key reads as an empty string, so a gun that has not been bought shows its
		// Equip marker.
		if (PlayerPrefs.GetString ("ShortGun") == "True") {
			Equiped2.SetActive (true);
			Equip1.SetActive (false);
		} else {
			Equiped2.SetActive (false);
			Equip1.SetActive (true);
		}
		if (PlayerPrefs.GetString ("AK47") == "True") {
			Equiped3.SetActive (true);
			Equip2.SetActive (false);
		} else {
			Equiped3.SetActive (false);
			Equip2.SetActive (true);
		}
		if (PlayerPrefs.GetString ("Sniper") == "True") {
			Equiped4.SetActive (true);
			Equip3.SetActive (false);
		} else {
			Equiped4.SetActive (false);
			Equip3.SetActive (true);
		}
	}

	/// <summary>
	/// This only sets GunPanel. The panel becomes active, and so visible to Equip's activeSelf
	/// checks, on the next Update.
	/// </summary>
	public void ShortGun ()
	{
		GunPanel = "ShortGunPanel";
	}

	public void MP5 ()
	{
		GunPanel = "Mp5Panel";
	}

	public void AK47 ()
	{
		GunPanel = "Ak47Panel";
	}

	public void SNIPER ()
	{
		GunPanel = "SniperPanel";
	}


	/// <summary>
	/// The price comes from whichever panel is active: 100, 200 or 400. Example: with score 150 on
	/// the short gun panel, the score drops to 50 and ShortGun=True is stored. On the AK47 panel
	/// the same score shows Notenough1 instead. While the MP5 panel is active, nothing happens.
	/// </summary>
	public void Equip(){
		if (ShortGunPanel.activeSelf) {
			if (ScoreCounter.score>100 || ScoreCounter.score==100) {
				ScoreCounter.score -=100;
				PlayerPrefs.SetString("ShortGun","True");
			} else if (ScoreCounter.score<100) {
				Notenough1.gameObject.SetActive(true);
				    StartCoroutine("ButtonFalse");
			}
		}
		
		 else if (Ak47Panel.activeSelf) {
			if (ScoreCounter.score>200 || ScoreCounter.score==200) {
				ScoreCounter.score -=200;
				PlayerPrefs.SetString("AK47","True");
			} else if (ScoreCounter.score<200) {
				Notenough1.gameObject.SetActive(true);
				StartCoroutine("ButtonFalse");
			}
		}
		
		else if (SniperPanel.activeSelf) {
			if (ScoreCounter.score>400 || ScoreCounter.score==400) {
				ScoreCounter.score -=400;
				PlayerPrefs.SetString("Sniper","True");
			} else if (ScoreCounter.score<400) {
				Notenough1.gameObject.SetActive(true);
				StartCoroutine("ButtonFalse");
			}
		}
	}

	/// <summary>
	/// Hides the not-enough message 2 seconds after it appears. Each failed attempt starts its own
	/// timer.
	/// </summary>
	IEnumerator ButtonFalse(){
	   
		yield return new WaitForSeconds (2);
			if(Notenough1.activeSelf)
		   {	   	
			Notenough1.SetActive(false);
		}
	}
}
