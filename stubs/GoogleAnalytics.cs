// Stand-in for the GoogleAnalytics plug-in, an analytics service: it sends nothing and only prints each screen logged.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	public static GoogleAnalytics instance;

	void Awake () => instance = this;

	public void LogScreen (string title) => Console.WriteLine ("GoogleAnalytics: screen " + title);
}
