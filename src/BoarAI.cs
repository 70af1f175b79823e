/*
 * Runs a boar along waypoints P1 to P3 in order, moving on once within 2 units. Past the last one
 * it stays on P3, attacks, stops, counts itself once in reach and is destroyed two seconds later.
 * When IsDead is set it dies once, adds score and GameManager.DinoKilled, and is destroyed after
 * ten seconds.
 */
using UnityEngine;

public class BoarAI : MonoBehaviour {
	
	public GameObject []  WayPoints;
	
	public int index;
	
	public bool  IsDead;
	
	public NavMeshAgent  agent;	
	
	public int  reach ;
	
	public int togel = 1;


	// Use this for initialization
	void Start () {
		WayPoints = new GameObject [3];
		for (int i =0; i < WayPoints.Length ; i ++) 
		{
			WayPoints [i] = GameObject.Find ("P" + (i + 1));
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (IsDead == false) 
		{
			if (Vector3.Distance (transform.position,WayPoints [index].transform.position) > 2) 
			{					
				agent.speed = 3;
				GetComponent<Animation> ().CrossFade("run");
				agent.SetDestination ( WayPoints[index].transform.position );
			}
			
			else if (Vector3.Distance (transform.position , WayPoints[index].transform.position) <= 2 )
			{
				index = index + 1 ;
				if (index >= WayPoints.Length)
				{
					// index passes the end again on every later frame and is reset here, so togel
					// keeps reach at one. A boar that got here has togel 2 and scores nothing if
					// killed afterwards.
					index = 2;
					Debug.Log ("reach");
					agent.SetDestination (WayPoints[index].transform.position);
					GetComponent<Animation>().CrossFade ("attack3" , 2);
					agent.speed = 0 ;
					if (togel == 1) {
						reach ++;
					}
					togel = 2;
					Destroy (this.gameObject , 2);
				}
			}
		}
		
		else if (IsDead == true) 
		{
			if (togel == 1) {
				GetComponent<Animation>().Play ("death");
				agent.speed = 0 ;
				GetComponent<Rigidbody>().isKinematic = true;
				ScoreCounter.score += 10;
				GameManager.DinoKilled ++;
				Destroy (this.gameObject, 10);
			}
			togel = 2;
		}
	}
}
