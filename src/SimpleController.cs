/*
 * Moves the object along world axes while arrow keys are held, at Speed units per second. Opposite
 * keys cancel each other, and two perpendicular keys give a diagonal of about 1.41 times Speed.
 */
using UnityEngine;

public class SimpleController : MonoBehaviour {
	
	public float Speed = 3;

	void Start () {
	
	}
	
	void Update () {
		if (Input.GetKey (KeyCode.UpArrow)) 
		{
			transform.position += new Vector3(0,0,1)*Speed * Time.deltaTime;
		}
		
		if (Input.GetKey (KeyCode.DownArrow)) 
		{
			transform.position += new Vector3(0,0,-1)*Speed * Time.deltaTime;
		}
		
		if (Input.GetKey (KeyCode.LeftArrow)) 
		{
			transform.position += new Vector3(-1,0,0)*Speed * Time.deltaTime;
		}
		
		if (Input.GetKey (KeyCode.RightArrow)) 
		{
			transform.position += new Vector3(1,0,0)*Speed * Time.deltaTime;
		}
	}
}
