/*
 * Sets every Rigidbody on this object and its children to startingVelocity once, when Start runs.
 */
using UnityEngine;

public class RagdollForce : MonoBehaviour {

	public Vector3 startingVelocity = Vector3.zero;
	
	void Start (){
		foreach (Rigidbody subRigidbody in gameObject.GetComponentsInChildren<Rigidbody>()) {
			subRigidbody.velocity = startingVelocity;
		}
	}
	
	void Update (){
	
	}
}
