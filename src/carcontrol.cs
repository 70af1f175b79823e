/*
 * Drives a four-wheel car along the waypoints P1 to P5 with fixed rear-wheel torque. Player input
 * steers the front WheelColliders, and the wheel meshes are spun and turned to match the
 * colliders.
 */
using UnityEngine;

public class carcontrol : MonoBehaviour
{
	public Transform FRT;

	public Transform FLT;

	public Transform RRT;

	public Transform RLT;

	public WheelCollider FR;

	public WheelCollider FL;

	public WheelCollider RR;

	public WheelCollider RL;

	public Vector3 EulerTest;

	public float steer;

	public float motor;

	public float brake;

	public Rigidbody rb;

	public GameObject[] WayPoints;

	public float steerMax = 10f;

	public float motorMax = 1000f;

	public float brakeMax = 30f;

	public int index;

	private void Start()
	{
		Debug.Log("sss");
		WayPoints = new GameObject[5];
		int num = 0;
		while (num < WayPoints.Length)
		{
			WayPoints[num] = GameObject.Find("P" + (num + 1));
			num++;
		}
		// Moves the rigidbody's centre of mass 5 units lower than its current position.
		rb.centerOfMass += new Vector3(0f, -5f, 0f);
	}

	private void FixedUpdate()
	{
		// GetAxis returns -1 to 1, so the angle stays within plus or minus steerMax, which is 10
		// degrees by default.
		FL.steerAngle = steerMax * Mathf.Clamp(Input.GetAxis("Horizontal"), -50f, 50f);
		FR.steerAngle = steerMax * Mathf.Clamp(Input.GetAxis("Horizontal"), -50f, 50f);
	}

	private void Update()
	{
		// rpm / 60 * 360 gives degrees per second. At 60 rpm and 60 frames a second, the mesh
		// turns 6 degrees per frame.
		FRT.Rotate((float)FR.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
		FLT.Rotate((float)FL.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
		RRT.Rotate((float)RR.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
		RLT.Rotate((float)RL.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
		FLT.localEulerAngles = new Vector3(FLT.localEulerAngles.x, FL.steerAngle - FLT.localEulerAngles.z, FLT.localEulerAngles.z);
		FRT.localEulerAngles = new Vector3(FRT.localEulerAngles.x, FR.steerAngle - FRT.localEulerAngles.z, FRT.localEulerAngles.z);
		if (Vector3.Distance(WayPoints[index].transform.position, transform.position) > 2f)
		{
			// Reads index + 1, so index must stay at 3 or below for the five-entry array; from P4 on it
			// faces P5.
			Quaternion b = Quaternion.LookRotation(WayPoints[index + 1].transform.position - transform.position);
			// Lerp with t = 0 leaves the rotation unchanged while the car drives. Each rear wheel
			// gets half of motorMax, which is 500 by default.
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, b, steerMax * 0f);
			RL.motorTorque = motorMax * 0.5f;
			RR.motorTorque = motorMax * 0.5f;
		}
		else if (Vector3.Distance(WayPoints[index].transform.position, transform.position) <= 2f)
		{
			Quaternion b2 = Quaternion.LookRotation(WayPoints[index + 1].transform.position - transform.position);
			// steerMax * 30 is 300, which Lerp clamps to 1, so on arrival the car snaps to face
			// the next waypoint.
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, b2, steerMax * 30f);
			index = Mathf.Min(index + 1, WayPoints.Length - 2);
		}
	}
}
