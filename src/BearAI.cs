/*
 * Drives one bear through three stages set by bulletNo, a public hit count this class only reads.
 * At zero it heads for a waypoint among objects named P1 to P4, walking when far and running when
 * near, then faces the object named center and claws, draining the healthbar each frame. At one
 * hit it chases and claws the player, draining twice as fast. At two or more it dies once, adds
 * score and GameManager.DinoKilled, and is destroyed ten seconds later.
 */
using UnityEngine;

public class BearAI : MonoBehaviour {
	
	public GameObject  center;
	
	public NavMeshAgent  agent;
	
	public int  bulletNo;
	
	public GameObject   Player;
	
	public GameObject[]  WayPoints;
	
	public int  index;
	
	public int  togel = 1;


	// Use this for initialization
	void  Start (){
		center = GameObject.Find("center");
		Player = GameObject.FindWithTag("Player");
		index = Random.Range(0 , WayPoints.Length);
	
		// The four waypoints are looked up by name on each Start, so the scene needs objects P1 to
		// P4.
		WayPoints = new GameObject[4];
		for (int  i = 0; i < WayPoints.Length ; i++) {
			WayPoints[i] = GameObject.Find("P" + (i + 1));
		}
		
	}
	
	// Update is called once per frame
	void  Update (){
		if (bulletNo == 0) 
		{
			if (Vector3.Distance (transform.position , WayPoints[index].transform.position) > 30) 
			{
				agent.speed = 2;
				GetComponent<Animation>().CrossFade ("walk" , 1);
				agent.SetDestination (WayPoints[index].transform.position);
			}
			else if (Vector3.Distance (transform.position , WayPoints[index].transform.position) < 30 &&
				Vector3.Distance (transform.position , WayPoints[index].transform.position) > 5 ) 
			{
				agent.speed = 3;
				GetComponent<Animation>().CrossFade ("run" , 1);
				agent.SetDestination (WayPoints[index].transform.position);
			}
			
			else if (Vector3.Distance (transform.position , WayPoints[index].transform.position) <= 5 )
			{
				agent.speed = 0;
				transform.LookAt (center.transform.position);
				GetComponent<Animation>().CrossFade ("4LegsClawsAttackR" , 1 );
				agent.SetDestination (WayPoints[index].transform.position);			
				
				// The drain is per frame, not per second: at 60 frames a second, 5E-4 takes 0.03
				// off the bar each second.
				if (GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "GameOverPanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "PausePanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "EscapePanel")
					GameObject.Find("healthbar").GetComponent<UIProgressBar>().value -= 5E-4f;
			}
		}
		
		else if (bulletNo > 0 && bulletNo <= 1 ) 
		{
			// Beyond 10 units it runs after the player; between 6 and 10 neither branch runs, so
			// the last speed, animation and destination carry on.
			if (Vector3.Distance (Player.transform.position , transform.position) > 10)
			{
				agent.speed = 3;
				GetComponent<Animation>().CrossFade("run" , 1);
				agent.SetDestination (Player.transform.position);
			}
			
			else if (Vector3.Distance (Player.transform.position , transform.position) <= 6)
			{
				agent.speed = 0;
				GetComponent<Animation>().CrossFade ("2LegsClawsAttackR" , 1);
				agent.SetDestination (Player.transform.position);
				transform.LookAt (Player.transform.position);
				
				if (GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "GameOverPanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "PausePanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "EscapePanel")
					GameObject.Find("healthbar").GetComponent<UIProgressBar>().value -= 0.001f;
			}
			
		}
		
		else if (bulletNo > 1) 
		{
			// togel lets the death effects run on the first such frame only; later frames just
			// keep it at 2.
			if (togel == 1) 
			{ 
				print("bear");
				agent.speed = 0;
				GetComponent<Rigidbody>().isKinematic = true;
				agent.SetDestination (transform.position);
				GetComponent<Animation>().CrossFade ("2LegsDeath" , 1);
				Destroy (this.gameObject , 10);
				ScoreCounter.score += 10;
				GameManager.DinoKilled ++;
			}
			togel = 2;
		}
		
	}

}
