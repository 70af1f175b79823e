/*
 * Wanders a creature between objects named Target1 to Target10 and stops to bite when the player
 * comes near. timethink is a frame countdown: at zero it picks a new random target and a delay of
 * 200 to 599 frames, and on other frames it walks to the current target. Once isDead is set it
 * stops, plays die and adds 5 to the score once, without touching GameManager.DinoKilled.
 */
using UnityEngine;

public class DinoAI1 : MonoBehaviour {

	public GameObject []  Targets;
	
	public GameObject  player;
	
	public NavMeshAgent  agent;
	
	public GameObject  targetPosition;
	
	public int  index;
	
	public float  Distance;
	
	public float timethink;
	
	public float  PlayerDistance;

	private int togle;
	
	public int BulletHit = 1;

	
	public bool  isDead ;
	
	float  walkSpeed ;


	// Use this for initialization
	void Start () 
	{ 
		togle = 1;
		walkSpeed = agent.speed;
		Targets = new GameObject [10];
		for (int i = 0 ; i < 10 ; i++) 
		{
			Targets [i] = GameObject.Find ("Target" + (i + 1));
		}
		
	} // Start
	
	// Update is called once per frame
	void Update () {
		if (isDead == false) 
		{
			PlayerDistance = Vector3.Distance (player.transform.position , transform.position);	
			
			// On the frame a target is picked no destination is set; walking resumes on the next
			// frame.
			if (timethink <= 0) {
				
				timethink = (Random.Range (200 , 600));
				index = Random.Range (0 , Targets.Length);
				targetPosition = Targets [index];
			}	
			else {
				timethink--;
				GetComponent<Animation> ().CrossFade("walk");
				agent.speed = walkSpeed;
				agent.SetDestination (targetPosition.transform.position);
			}
			
			Distance = Vector3.Distance (targetPosition.transform.position , transform.position);
			
			if (Distance < 5) 
			{
				GetComponent<Animation> ().CrossFade("idle");
				agent.SetDestination (transform.position);
			}
		
		
			if (PlayerDistance < 10) 
			{
				GetComponent<Animation> ().CrossFade("run");
				agent.SetDestination (player.transform.position);
		
				// The inner test repeats the outer 10-unit limit, so each frame with the player
				// near ends with speed 0 and bite.
				if (PlayerDistance < 10) 
				{
					agent.speed = 0;
					GetComponent<Animation> ().CrossFade("bite");
					agent.SetDestination (player.transform.position);
				}
			}
		}
		
		else if (isDead == true) 
		{	
			agent.speed = 0;
			GetComponent<Animation> ().CrossFade("die");
			Destroy ( this.gameObject , 2 );
			if (togle == 1) {
				ScoreCounter.score += 5;
				togle = 2;
			}
		}
	} //Update
	 

}
