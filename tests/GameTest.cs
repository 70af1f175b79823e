using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is global state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with the example's scenes and prefabs, and keeps what is printed.
/// </summary>
public abstract class GameTest {

	protected readonly StringWriter output = new StringWriter ();

	protected GameTest () {
		Host.Reset ();
		Scenes.Register ();
		Console.SetOut (output);
	}

	protected static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	protected static Vector3 At (string name) => GameObject.Find (name).transform.position;

	protected static int Count (string name) => Host.objects.Count (g => g.name == name);

	protected static menu Menu () {
		Host.Load ("menu");
		Host.Frame ();
		return Find<menu> ("menu");
	}

	/// <summary>
	/// GamePlay at level n, started.
	/// </summary>
	protected static GameManager Level (int n) {
		LevelSelection.LevelNo = n;
		Host.Load ("GamePlay");
		Host.Frame ();
		return Find<GameManager> ("GameManager");
	}

	protected int Printed (string text) => output.ToString ().Split ('\n').Count (line => line.Contains (text));

	/// <summary>
	/// The destinations an agent is sent to, in order, until arrived holds.
	/// </summary>
	protected static List<Vector3> Route (NavMeshAgent agent, Func<bool> arrived) {
		var route = new List<Vector3> ();
		for (int f = 0; f < 6000 && !arrived (); f++) {
			Host.Frame ();
			if (!route.Contains (agent.destination))
				route.Add (agent.destination);
		}
		return route;
	}
}
