/*
 * Shows the shared score, its dollar value, the remaining targets and the elapsed time on labels,
 * and keeps score in PlayerPrefs under scorePref.
 */
using UnityEngine;

public class ScoreCounter : MonoBehaviour {

	public static int score;
	public static int dollar;
	public UILabel scoreLabel;
	public UILabel scoreInDollars;
	public UILabel scorecoins;
	public UILabel dinoRemained;
	public UILabel Timer;

	void Start () {
		PlayerPrefs.GetInt("scorePref");
		score = PlayerPrefs.GetInt ("scorePref");
	
	}
	void Update () {
		// The score is saved every frame, so changes made through the static score elsewhere are
		// kept. Dollars use integer division: 157 gives 15.
		PlayerPrefs.SetInt("scorePref",score);
		dollar = score/10;
		float minutes = Mathf.Floor (GameManager.totalTime / 60);
		float seconds = GameManager.totalTime%60;
		scoreLabel.text = "     " + score.ToString ();
		scoreInDollars.text = "   "+dollar.ToString();
		dinoRemained.text = " Targets : " + GameManager.DinoRemained.ToString ();
		scorecoins.text = "   "+score.ToString()+"\n   "+dollar.ToString();
		// Seconds are floored without zero padding, so a totalTime of 125 shows 2:5.
		Timer.text = minutes + ":"+ Mathf.Floor( seconds);
	
	}
}
