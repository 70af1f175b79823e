/*
 * Plays an eating idle for an animal until isDead is set. It then plays its death animation once,
 * and after 3 seconds shows Animalkill for 3 more seconds before setting GameOverPanel.
 */
using UnityEngine;
using System.Collections;

public class StandingCow : MonoBehaviour {

	public bool isDead;
	int togel =1;
	void Start () {
	}     
	
	// Update is called once per frame
	void Update () {
		if (isDead == false) {
			GetComponent<Animation>().CrossFade("idleEat", 1f);
		}
		else if (isDead == true)
						{
							// togel keeps the death animation and the coroutine to a single start.
							if(togel ==1){
								GetComponent<Animation>().CrossFade("death", 1f);
								StartCoroutine("gameover");}
							togel=2;
						}
		 
	}
	IEnumerator gameover(){
		yield return new WaitForSeconds (3);
				GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(true);
		 yield return new WaitForSeconds (3);
		GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(false);
		GameObject.Find("GameManager").GetComponent<GameManager>().Panel = "GameOverPanel";
	}
}
