/*
 * Crossfades to the bite animation whenever this body collides with an object tagged Cow.
 */
using UnityEngine;

public class dinattack : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Cow")
		{
			GetComponent<Animation>().CrossFade("bite");
		}
	}
}
