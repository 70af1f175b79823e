/*
 * Walks the object in a straight-line loop between P1, P2 and P3 at 0.5 units a second. Once
 * isDead is set, it plays the death animation once and shows GameManager's Animalkill object from
 * the 3-second mark to the 6-second mark. It then sets GameManager.Panel to GameOverPanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mycow : MonoBehaviour
{
	public bool isDead;

	public GameObject[] points;

	private int index;

	private int togel = 1;

	private float speed = 0.5f;

	private void Start()
	{
		points = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			points[i] = GameObject.Find("P" + (i + 1));
		}
		index = 0;
	}

	private void Update()
	{
		if (!isDead)
		{
			// Past the last point, index returns to 0 and the frame ends without moving.
			if (index >= points.Length)
			{
				index = 0;
				return;
			}
			// A point counts as reached within 3 units, and from the next frame the object heads
			// for the following one.
			if (Vector3.Distance(points[index].transform.position, base.transform.position) < 3f)
			{
				index++;
				return;
			}
			GetComponent<Animation>().CrossFade("walk");
			Quaternion b = Quaternion.LookRotation(points[index].transform.position - base.transform.position);
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, b, 1f * Time.deltaTime);
			base.transform.position = Vector3.MoveTowards(base.transform.position, points[index].transform.position, speed * Time.deltaTime);
		}
		else if (isDead)
		{
			if (togel == 1)
			{
				GetComponent<Animation>().CrossFade("death");
				speed = 0f;
				StartCoroutine("gameover");
			}
			togel = 2;
		}
	}

	private IEnumerator gameover()
	{
		yield return new WaitForSeconds(3f);
		GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(value: true);
		yield return new WaitForSeconds(3f);
		GameObject.Find("GameManager").GetComponent<GameManager>().Animalkill.SetActive(value: false);
		GameObject.Find("GameManager").GetComponent<GameManager>().Panel = "GameOverPanel";
	}
}
