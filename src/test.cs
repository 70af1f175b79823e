/*
 * Moves a NavMeshAgent at speed 6 through P1, P2 and P3, the same objects carcontrol and mycow
 * look up by name, and holds it at P3.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	public GameObject[] WayPoints;

	public int index;

	public bool IsDead;

	public NavMeshAgent agent;

	public int reach;

	public int togel = 1;

	private void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		// Only the first three P objects are used, while carcontrol collects five.
		WayPoints = new GameObject[3];
		for (int i = 0; i < WayPoints.Length; i++)
		{
			WayPoints[i] = GameObject.Find("P" + (i + 1));
		}
	}

	private void Update()
	{
		// Arriving within 2 units advances index by one; at P3 it stays, so the agent stops there.
		if (Vector3.Distance(base.transform.position, WayPoints[index].transform.position) > 2f)
		{
			agent.speed = 6f;
			agent.SetDestination(WayPoints[index].transform.position);
		}
		else if (Vector3.Distance(base.transform.position, WayPoints[index].transform.position) <= 2f)
		{
			index++;
			if (index >= WayPoints.Length)
			{
				index = WayPoints.Length - 1;
			}
		}
	}
}
