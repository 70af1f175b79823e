/*
 * Drives a standing character through its Animator. While alive, the speed parameter is 1.1. Once
 * Dead is set, the dead flag goes on and the gameover coroutine starts one time.
 */
using UnityEngine;
using System.Collections;

public class StandingGirl : MonoBehaviour {

	public bool Dead;

	public Animator anim;
	private int togel =1;
	// Use this for initialization
	void Start () {
		anim=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	   if(!Dead)
	  {
		anim.SetFloat("speed",1.1f);
	  }
	else if(Dead)
	   {
		
		anim.SetBool("dead",true);
		if(togel ==1){
			StartCoroutine("gameover");
		}
		togel=2;
	   }
	}
	
	/// <summary>
	/// GameOverPanel is set only after Animalkill has been hidden again.
	/// </summary>
	IEnumerator gameover(){
		yield return new WaitForSeconds (3);
		GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(true);
		yield return new WaitForSeconds (3);
		GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(false);
		GameObject.Find("GameManager").GetComponent<GameManager>().Panel ="GameOverPanel";
	}
}
