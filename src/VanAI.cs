/*
 * Drives a NavMeshAgent in a loop over the scene objects P1 to P3 at speed 3. It moves on when
 * within 3 units and is placed back on P1 after P3.
 */
using UnityEngine;

public class VanAI : MonoBehaviour {
	/// <summary>
	/// The agent is not looked up in Start, so it must be assigned on the component before Update
	/// runs.
	/// </summary>
	public NavMeshAgent agent;
	public GameObject[] WayPoints;
	public int index;
	// Use this for initialization
	void Start () {
		WayPoints=new GameObject[3];
		for (int i=0; i<WayPoints.Length; i++) {
			WayPoints[i]=GameObject.Find ("P"+(i+1));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (transform.position,WayPoints [index].transform.position) > 3) {
			agent.speed=3;
			agent.SetDestination (WayPoints [index].transform.position);
		} else if (Vector3.Distance (transform.position,WayPoints [index].transform.position) <= 3) {
			index++;
			if (index == WayPoints.Length) {
				index=0;
				agent.transform.position = WayPoints[0].transform.position;
			}
		}
	
	}
}
