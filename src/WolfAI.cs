/*
 * Drives an animated NavMeshAgent whose mode is picked by bulletNo: at 0 it heads for one of five
 * DinoT targets and bites there, at 1 it chases the Player-tagged object, and at 2 or more it
 * dies. Biting lowers the healthbar progress value unless GameManager.Panel names the game-over,
 * pause or escape panel. A death adds 10 to ScoreCounter.score and one to GameManager.DinoKilled.
 */
using System;
using UnityEngine;

public class WolfAI : MonoBehaviour
{
	private NavMeshAgent agent;

	public bool isDead;

	private int index;

	/// <summary>
	/// Update reads this hit count every frame. Negative values fall into the last branch and
	/// return at once, so the wolf does nothing.
	/// </summary>
	public int bulletNo;

	private float counter;

	public GameObject[] DinoTargets;

	private GameObject Centre;

	public GameObject Player;

	/// <summary>
	/// This flag is 1 until the first dying frame and 2 afterwards, so the score and kill count are
	/// added only once.
	/// </summary>
	private int togel = 1;

	private void Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player");
		DinoTargets = new GameObject[5];
		int num = 0;
		while (num < 5)
		{
			DinoTargets[num] = GameObject.Find("DinoT" + (num + 1));
			num++;
		}
		// Random.Range with int arguments excludes the upper bound, so index is 0 to 4.
		index = UnityEngine.Random.Range(0, DinoTargets.Length);
		agent = GetComponent<NavMeshAgent>();
		Centre = GameObject.Find("CentreTarget");
	}

	private void Update()
	{
		if (bulletNo == 0)
		{
			// Over 20 units the wolf walks at speed 2, from 15 to 20 it runs at speed 3, and under
			// 5 it stops and bites. From 5 to 15 nothing is set, so the agent keeps its last
			// destination and speed.
			if (Vector3.Distance(DinoTargets[index].transform.position, transform.position) > 20f)
			{
				GetComponent<Animation>().CrossFade("walk", 1f);
				agent.SetDestination(DinoTargets[index].transform.position);
				agent.speed = 2f;
			}
			else if (Vector3.Distance(DinoTargets[index].transform.position, transform.position) > 15f && Vector3.Distance(DinoTargets[index].transform.position, transform.position) < 20f)
			{
				GetComponent<Animation>().CrossFade("run", 1f);
				agent.SetDestination(DinoTargets[index].transform.position);
				agent.speed = 3f;
			}
			else if (Vector3.Distance(DinoTargets[index].transform.position, transform.position) < 5f)
			{
				agent.speed = 0f;
				Quaternion b = Quaternion.LookRotation(Centre.transform.position - transform.position);
				agent.transform.rotation = Quaternion.Slerp(transform.rotation, b, 2f * Time.deltaTime);
				agent.SetDestination(DinoTargets[index].transform.position);
				GetComponent<Animation>().CrossFade("standBite", 1f);
				if (GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "GameOverPanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "PausePanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "EscapePanel")
				{
					// The drain happens once per frame, so at 60 frames a second it takes about
					// 0.06 off the bar each second.
					GameObject.Find("healthbar").GetComponent<UIProgressBar>().value -= 0.001f;
				}
			}
		}
		else if (bulletNo > 0 && bulletNo < 2)
		{
			if (Vector3.Distance(Player.transform.position, transform.position) > 10f)
			{
				agent.SetDestination(Player.transform.position);
				agent.speed = 3f;
				GetComponent<Animation>().CrossFade("run", 1f);
			}
			else
			{
				agent.SetDestination(Player.transform.position);
				agent.speed = 0f;
				GetComponent<Animation>().CrossFade("standBite", 1f);
				if (GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "GameOverPanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "PausePanel" && GameObject.Find("GameManager").GetComponent<GameManager>().Panel != "EscapePanel")
				{
					GameObject.Find("healthbar").GetComponent<UIProgressBar>().value -= 0.001f;
				}
			}
		}
		else
		{
			if (bulletNo < 2)
			{
				return;
			}
			agent.speed = 0f;
			GetComponent<Rigidbody>().isKinematic = true;
			agent.SetDestination(transform.position);
			Destroy(base.gameObject, 10f);
			if (togel == 1)
			{
				GetComponent<Animation>().CrossFade("death", 1f);
				ScoreCounter.score += 10;
				GameManager.DinoKilled++;
			}
			togel = 2;
		}
	}
}
