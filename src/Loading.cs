using UnityEngine;
using System.Collections;

/// <summary>
/// Splash scene: logs a screen view, then after 4 seconds adds the menu scene on top.
/// </summary>
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("LoadMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator LoadMenu(){
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("Loading");
		}
		yield return new WaitForSeconds (4);
		Application.LoadLevelAdditiveAsync ("menu");
		
	}

}
