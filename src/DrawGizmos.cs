using UnityEngine;

public class DrawGizmos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Scene-view marker only: a green sphere of radius 0.5 at this object.
	/// </summary>
	void OnDrawGizmos()
     {
         Gizmos.color = Color.green;
         Gizmos.DrawSphere (transform.position , 0.5f);

     } // OnDrawGizmos
     
     
     
     
     
     
	
	// Update is called once per frame
	void Update () {
	
	}
}
