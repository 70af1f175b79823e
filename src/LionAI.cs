/*
 * Controls an animal enemy whose behaviour depends on how many hits bulletNo counts. With no hits
 * it heads for one random object among DinoT1–DinoT4: it walks when far, runs when nearer, and
 * within 2 units attacks, turning toward CentreTarget and draining the shared healthbar. After one
 * hit it chases and attacks the object tagged Player. With two or more it stops and plays its
 * death animation. It adds 10 to ScoreCounter.score and counts a kill once, and is destroyed after
 * 10 seconds.
 */
using UnityEngine;

public class LionAI : MonoBehaviour {

	private NavMeshAgent agent;
	public bool isDead;
	public int bulletNo;
	public GameObject[] DinoTargets;
	public GameObject Player;
	private int index=0;
	private float counter;
	private GameObject Centre;
	private int togel =1;
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		DinoTargets= new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			DinoTargets[i] = GameObject.Find("DinoT"+(i+1));
		}
		// The int overload of Random.Range excludes its upper bound, so index is 0 to 3. It is
		// chosen once and stays fixed.
		index =  Random.Range(0, DinoTargets.Length);	
		agent=GetComponent<NavMeshAgent>();
		Centre = GameObject.Find("CentreTarget");

			}
		


	void Update () {
		if(this.bulletNo==0)
		{
			// The distance bands are: over 15, walk at speed 2; over 7 up to 15, run at speed 3; 2
			// or less, attack. Between 2 and 7 no branch runs, so the previous run state carries
			// on.
			if(Vector3.Distance(DinoTargets[index].transform.position,transform.position)>15)
			{
				GetComponent<Animation>().CrossFade("walk", 1f);
				agent.SetDestination(DinoTargets[index].transform.position);
				agent.speed =2;
			}
			else if(Vector3.Distance(DinoTargets[index].transform.position,transform.position)>7 && 
			   Vector3.Distance(DinoTargets[index].transform.position,transform.position)<=15)
			{
				GetComponent<Animation>().CrossFade("run");

				agent.SetDestination(DinoTargets[index].transform.position);
				agent.speed =3;
			}
			else if(Vector3.Distance(DinoTargets[index].transform.position,transform.position)<=2)			
			{
				agent.speed=0;
				Quaternion TargetRotation = Quaternion.LookRotation(Centre.transform.position-transform.position);
				// Slerping by 2×deltaTime each frame eases the turn toward CentreTarget instead of
				// snapping to it.
				agent.transform.rotation=Quaternion.Slerp(transform.rotation,TargetRotation,2.0f*Time.deltaTime);
				agent.SetDestination(DinoTargets[index].transform.position);
				GetComponent<Animation>().CrossFade("clawsAttackCombo", 1f);
				if(GameObject.Find("GameManager").GetComponent<GameManager>().Panel!="GameOverPanel" && GameObject.Find ("GameManager").GetComponent<GameManager>().Panel!="PausePanel"
				   && GameObject.Find ("GameManager").GetComponent<GameManager>().Panel!="EscapePanel")
				{
				GameObject.Find("healthbar").GetComponent<UIProgressBar>().value -=0.001f;
				}
				
				
			}
		}
		else if(this.bulletNo>0 && this.bulletNo<2)
		{
		
			// Over 10 units it runs at the Player at speed 3. Within 10 it stops and attacks.
			if(Vector3.Distance(Player.transform.position,transform.position)>10)
			{
				agent.SetDestination(Player.transform.position);
				agent.speed =3;
				GetComponent<Animation>().CrossFade("run", 1f);
			}
			else if(Vector3.Distance(Player.transform.position,transform.position)<=10)
			{
				agent.SetDestination(Player.transform.position);
				agent.speed=0;
				GetComponent<Animation>().CrossFade("clawsAttackCombo", 1f);
				// As in the attack above, the game-over, pause and escape panels stop this drain.
				if(GameObject.Find("GameManager").GetComponent<GameManager>().Panel!="GameOverPanel" && GameObject.Find ("GameManager").GetComponent<GameManager>().Panel!="PausePanel"
				   && GameObject.Find ("GameManager").GetComponent<GameManager>().Panel!="EscapePanel")
				{
				GameObject.Find("healthbar").GetComponent<UIProgressBar>().value -=0.001f;
				}
				
			}
			
		}
		else if(this.bulletNo>=2)
		{
			agent.speed=0;
			GetComponent<Rigidbody>().isKinematic=true;
			agent.SetDestination(transform.position);

			// This runs every frame in this state. togel limits the score and kill count to the
			// first frame.
			Destroy(this.gameObject,10);
			if(togel ==1){
			GetComponent<Animation>().CrossFade("death", 1f);

			   ScoreCounter.score += 10;			
				GameManager.DinoKilled++; 
			}
			togel =2;


		}
	}
}
