/*
 * Moves a character around the scene objects P1 to P4 with a NavMeshAgent and Animator, and picks
 * its behaviour each frame from its distance to the object tagged Bear. Beyond 30 it walks the
 * waypoints. Between 10 and 30 it follows them with the run flag set. Within 10 it stops, faces
 * the Bear and drains the shared healthbar. Once IsDead is set or the healthbar reaches 0, it
 * plays its death animation and starts gameover a single time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GirlAI : MonoBehaviour {
	public GameObject[] WayPoints;
	public int index;
	public bool IsDead;
	public int togel =1;
	public NavMeshAgent agent;
	public GameObject Bear;
	void Start () {
		agent=GetComponent<NavMeshAgent>();
		index=0;
		anim = GetComponent<Animator>();
		Bear= GameObject.FindGameObjectWithTag("Bear");
		WayPoints= new GameObject[4];
		
		for (int i = 0; i < WayPoints.Length; i++)
		{
			WayPoints[i]= GameObject.Find("P"+(i+1));
		}
	}
	public Animator anim;
	void Update(){
		
		if(IsDead==false && GameObject.Find("healthbar").GetComponent<UIProgressBar>().value != 0){
		if(Vector3.Distance(Bear.transform.position,transform.position)>30){
		if(Vector3.Distance(WayPoints[index].transform.position,transform.position)>4){
			agent.speed=1;
			anim.SetFloat("speed",1);
			anim.SetBool("run",false);
			anim.SetBool("shoting",false);
			agent.SetDestination(WayPoints[index].transform.position);
		}
		else if(Vector3.Distance(WayPoints[index].transform.position,transform.position)<=4)
		{
			// Within 4 units the waypoint counts as reached. After P4 the index wraps to 0 and the
			// agent is placed directly on P1 instead of walking there.
			index++;
			if(index>=WayPoints.Length)
			{
				index=0;
				agent.transform.position=WayPoints[index].transform.position;
			}
		}
		}
		else if(Vector3.Distance(transform.position,Bear.transform.position)<30 &&
		        Vector3.Distance(transform.position,Bear.transform.position)>10){



			if(Vector3.Distance(transform.position,WayPoints[index].transform.position)>4){
				agent.speed=1;
				anim.SetBool("run",true);
				anim.SetBool("shoting",false);

				agent.SetDestination(WayPoints[index].transform.position);
			}
			else if(Vector3.Distance(transform.position,WayPoints[index].transform.position)<=4)
			{
				index++;
				if(index>=WayPoints.Length)
				{
					index=0;
						this.transform.position=WayPoints[0].transform.position;
				}
			}
		}
		else if(Vector3.Distance(transform.position,Bear.transform.position)<=10){

			transform.LookAt(Bear.transform.position);
			anim.SetBool("shoting",true);
			agent.speed=0;
			if(GameObject.Find("GameManager").GetComponent<GameManager>().Panel!="GameOverPanel" && GameObject.Find ("GameManager").GetComponent<GameManager>().Panel!="PausePanel"
			   && GameObject.Find ("GameManager").GetComponent<GameManager>().Panel!="EscapePanel")
			{
			// The drain is 0.001 per frame, so its speed depends on frame rate. It is skipped
			// while the game-over, pause or escape panel is set.
			GameObject.Find("healthbar").GetComponent<UIProgressBar>().value -=0.001f;
			}
		}
		}
		else if(IsDead==true || GameObject.Find("healthbar").GetComponent<UIProgressBar>().value == 0)
		{
			// togel becomes 2 after the first dead frame, so the stop and the coroutine start
			// happen only once.
			if(togel ==1){
				anim.SetBool("dead",true);
				agent.speed=0;
				agent.SetDestination(transform.position);
			StartCoroutine("gameover");}
			togel=2;
		}
		
	}
	/// <summary>
	/// After 3 seconds it shows Animalkill and sets GameOverPanel, then hides Animalkill 3 seconds
	/// later.
	/// </summary>
	IEnumerator gameover(){
		yield return new WaitForSeconds(3);
		GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(true);
        GameObject.Find("GameManager").GetComponent<GameManager>().Panel = "GameOverPanel";
        yield return new WaitForSeconds(3);
        GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(false);
        GameObject.Find("GameManager").GetComponent<GameManager>().Panel = "GameOverPanel";
	}

}
