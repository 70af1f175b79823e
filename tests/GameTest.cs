using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is global state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine and keeps what is printed.
/// </summary>
public abstract class GameTest {

	protected readonly StringWriter output = new StringWriter ();

	protected GameTest () {
		Host.Reset ();
		Console.SetOut (output);
	}

	protected int Printed (string text) => output.ToString ().Split ('\n').Count (line => line.Contains (text));

	protected static GameObject Make (string name, float x = 0, float z = 0) {
		var go = new GameObject (name);
		go.transform.position = new Vector3 (x, 0, z);
		return go;
	}

	/// <summary>
	/// The destinations an agent is sent to, in order, until arrived holds.
	/// </summary>
	protected static List<Vector3> Route (NavMeshAgent agent, Func<bool> arrived) {
		var route = new List<Vector3> ();
		for (int f = 0; f < 1200 && !arrived (); f++) {
			Host.Frame ();
			if (!route.Contains (agent.destination))
				route.Add (agent.destination);
		}
		return route;
	}
}
