using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts that no scene of the example holds, each on a small layout of the objects it looks up.
/// </summary>
public class ScriptTests : GameTest {

	[Fact]
	public void J22_VanDrivesP1P2P3AtSpeed3ThenStartsAgainAtP1 () {
		var points = new[] { Make ("P1", 10, 0), Make ("P2", 10, 10), Make ("P3", 0, 10) }.Select (p => p.transform.position).ToArray ();
		var van = Make ("Van").AddComponent<VanAI> ();
		van.agent = van.gameObject.AddComponent<NavMeshAgent> ();
		Assert.Equal (points, Route (van.agent, () => van.index == 0 && van.agent.destination.Equals (points[2])));
		Assert.Equal (3, van.agent.speed);
		Assert.True (Vector3.Distance (points[0], van.transform.position) < 0.1f);
	}

	[Fact]
	public void J25_EachArrowMovesSpeedUnitsASecondAlongItsAxis () {
		var player = Make ("Player").AddComponent<SimpleController> ();
		foreach (var (key, x, z) in new[] { (KeyCode.UpArrow, 0, 3), (KeyCode.DownArrow, 0, -3), (KeyCode.LeftArrow, -3, 0), (KeyCode.RightArrow, 3, 0) }) {
			player.transform.position = Vector3.zero;
			Host.keys.Add (key);
			Host.Run (1);
			Host.keys.Remove (key);
			Assert.Equal (x, player.transform.position.x, 3);
			Assert.Equal (z, player.transform.position.z, 3);
		}
	}
}
