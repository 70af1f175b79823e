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
	public void J24_CarSteersTurnsItsWheelsDrivesAndFacesTheNextWaypoint () {
		Make ("P1", 0, 20);
		Make ("P2", 20, 20);
		var car = Make ("Car").AddComponent<carcontrol> ();
		car.rb = car.gameObject.AddComponent<Rigidbody> ();
		var wheels = new[] { "FR", "FL", "RR", "RL" }.Select (n => Make (n).AddComponent<WheelCollider> ()).ToArray ();
		var meshes = new[] { "FRT", "FLT", "RRT", "RLT" }.Select (n => Make (n).transform).ToArray ();
		(car.FR, car.FL, car.RR, car.RL, car.FRT, car.FLT, car.RRT, car.RLT) = (wheels[0], wheels[1], wheels[2], wheels[3], meshes[0], meshes[1], meshes[2], meshes[3]);
		float[] rpm = { 60, 60, 120, 30 };
		for (int i = 0; i < 4; i++)
			wheels[i].rpm = rpm[i];
		foreach (var axis in new[] { 1f, -1f }) {
			Host.axes["Horizontal"] = axis;
			foreach (var mesh in meshes)
				mesh.rotation = Quaternion.identity;
			Host.Frame ();
			for (int i = 0; i < 4; i++) {
				Assert.Equal (i < 2 ? 10 * axis : 0, wheels[i].steerAngle);
				// rpm / 60 turns a second, 1/60 s a frame.
				Assert.Equal (rpm[i] / 10, meshes[i].localEulerAngles.x, 3);
				Assert.Equal (i < 2 ? (360 + 10 * axis) % 360 : 0, meshes[i].localEulerAngles.y, 3);
			}
		}
		Assert.Equal ((500, 500), (car.RL.motorTorque, car.RR.motorTorque));
		Assert.Equal (-5, car.rb.centerOfMass.y);
		Assert.Equal (0, car.transform.rotation.eulerAngles.y);
		car.transform.position = new Vector3 (0, 0, 19);
		Host.Frame ();
		Assert.Equal (Quaternion.LookRotation (new Vector3 (20, 0, 1)), car.transform.rotation);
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
