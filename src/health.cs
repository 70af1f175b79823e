/*
 * Has empty Start and Update methods and a collision handler whose Dino-tag branch runs no code.
 */
using UnityEngine;

public class health : MonoBehaviour
{
	private int togel = 1;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Dino")
		{
		}
	}
}
