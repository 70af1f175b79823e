/*
 * Builds small layouts by hand for scripts that no example scene holds, and checks each script
 * after a frame or a few seconds: waypoint driving, car steering, arrow movement, mesh merging,
 * ragdoll velocity, path gizmos and bites. Scenes.Place creates named objects at an x and a z,
 * optionally under a parent, so each script can find them by name. Keys, axes, collisions and
 * drawn gizmos go through Host.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts that no scene of the example holds, each on a small layout of the objects it looks up.
/// </summary>
public class ScriptTests : GameTest {

	/// <summary>
	/// Three points on a 10-unit square, returned in the order P1, P2, P3.
	/// </summary>
	static Vector3[] Waypoints () => new[] { Scenes.Place ("P1", 10, 0), Scenes.Place ("P2", 10, 10), Scenes.Place ("P3", 0, 10) }.Select (p => p.transform.position).ToArray ();

	[Fact]
	public void J23_WaypointRunnerDrivesAtSpeed6ToP1ThenP2ThenP3AndStaysThere () {
		var points = Waypoints ();
		var runner = Scenes.Place ("Runner").AddComponent<test> ();
		var agent = runner.gameObject.AddComponent<NavMeshAgent> ();
		// Route stops within 2 units of P3; a further second leaves index at 2 and prints no
		// exception.
		Assert.Equal (points, Route (agent, () => Vector3.Distance (points[2], runner.transform.position) <= 2));
		Assert.Equal (6, agent.speed);
		Host.Run (1);
		Assert.Equal ((2, 0), (runner.index, Printed ("Exception")));
	}

	[Fact]
	public void J24_CarSteersTurnsItsWheelsDrivesAndFacesTheNextWaypoint () {
		Scenes.Place ("P1", 0, 20);
		Scenes.Place ("P2", 20, 20);
		Scenes.Place ("P3", 20, 0);
		var car = Scenes.Place ("Car").AddComponent<carcontrol> ();
		car.rb = car.gameObject.AddComponent<Rigidbody> ();
		var wheels = new[] { "FR", "FL", "RR", "RL" }.Select (n => Scenes.Place (n).AddComponent<WheelCollider> ()).ToArray ();
		var meshes = new[] { "FRT", "FLT", "RRT", "RLT" }.Select (n => Scenes.Place (n).transform).ToArray ();
		(car.FR, car.FL, car.RR, car.RL, car.FRT, car.FLT, car.RRT, car.RLT) = (wheels[0], wheels[1], wheels[2], wheels[3], meshes[0], meshes[1], meshes[2], meshes[3]);
		// Different rpm per wheel lets each mesh's spin be traced to its own wheel.
		float[] rpm = { 60, 60, 120, 30 };
		for (int i = 0; i < 4; i++)
			wheels[i].rpm = rpm[i];
		foreach (var axis in new[] { 1f, -1f }) {
			Host.axes["Horizontal"] = axis;
			foreach (var mesh in meshes)
				mesh.rotation = Quaternion.identity;
			Host.Frame ();
			for (int i = 0; i < 4; i++) {
				// Axis 1 and -1 steer the front wheels to 10 and -10 degrees, and a yaw of -10
				// reads as 350.
				Assert.Equal (i < 2 ? 10 * axis : 0, wheels[i].steerAngle);
				// rpm / 60 turns a second, 1/60 s a frame.
				Assert.Equal (rpm[i] / 10, meshes[i].localEulerAngles.x, 3);
				Assert.Equal (i < 2 ? (360 + 10 * axis) % 360 : 0, meshes[i].localEulerAngles.y, 3);
			}
		}
		// The rear wheels drive at 500 torque, and the centre of mass is lowered to -5.
		Assert.Equal ((500, 500), (car.RL.motorTorque, car.RR.motorTorque));
		Assert.Equal (-5, car.rb.centerOfMass.y);
		Assert.Equal (0, car.transform.rotation.eulerAngles.y);
		car.transform.position = new Vector3 (0, 0, 19);
		Host.Frame ();
		// From (0,0,19) it faces P2: (20,0,20) − (0,0,19) = (20,0,1); from (19,0,20) it faces P3:
		// (20,0,0) − (19,0,20) = (1,0,-20).
		Assert.Equal (Quaternion.LookRotation (new Vector3 (20, 0, 1)), car.transform.rotation);
		car.transform.position = new Vector3 (19, 0, 20);
		Host.Frame ();
		Assert.Equal (Quaternion.LookRotation (new Vector3 (1, 0, -20)), car.transform.rotation);
	}

	[Fact]
	public void J25_EachArrowMovesSpeedUnitsASecondAlongItsAxis () {
		var player = Scenes.Place ("Player").AddComponent<SimpleController> ();
		// Each arrow held for 1 s moves 3 units along its axis.
		foreach (var (key, x, z) in new[] { (KeyCode.UpArrow, 0, 3), (KeyCode.DownArrow, 0, -3), (KeyCode.LeftArrow, -3, 0), (KeyCode.RightArrow, 3, 0) }) {
			player.transform.position = Vector3.zero;
			Host.keys.Add (key);
			Host.Run (1);
			Host.keys.Remove (key);
			Assert.Equal (x, player.transform.position.x, 3);
			Assert.Equal (z, player.transform.position.z, 3);
		}
	}

	[Fact]
	public void J26_MergeJoinsChildMeshesInWorldSpaceSnappedToATenth () {
		var rock = Scenes.Place ("Rock");
		Scenes.Place ("A", 1, 0, rock).AddComponent<MeshFilter> ().sharedMesh = new Mesh { vertices = new[] { new Vector3 (0.04f, 0, 0), new Vector3 (0, 1.23f, 0) } };
		var b = Scenes.Place ("B", 0, 2, rock);
		b.transform.rotation = Quaternion.Euler (0, 90, 0);
		b.AddComponent<MeshFilter> ().sharedMesh = new Mesh { vertices = new[] { new Vector3 (1.01f, 0, 0) } };
		rock.AddComponent<mergeMeshes> ();
		Host.Frame ();
		var joined = rock.GetComponent<MeshCollider> ().sharedMesh;
		Assert.Same (rock.GetComponent<MeshFilter> ().mesh, joined);
		// A at x 1 takes (0.04,0,0) to 1.04, snapped to 1, and (0,1.23,0) to (1,1.2,0); B at z 2,
		// turned 90 degrees, takes (1.01,0,0) to (0,0,-1.01) and so to 0.99, snapped to 1.
		Assert.Equal (new[] { (1f, 0f, 0f), (1f, 1.2f, 0f), (0f, 0f, 1f) }, joined.vertices.Select (v => (MathF.Round (v.x, 4), MathF.Round (v.y, 4), MathF.Round (v.z, 4))));
	}

	[Fact]
	public void J27_RagdollGivesEveryRigidbodyBelowItsStartingVelocity () {
		var body = Scenes.Place ("Body");
		var arm = Scenes.Place ("Arm", 1, 0, body);
		// Hand sits under Arm, so the velocity must reach bodies nested two levels down.
		var bodies = new[] { body, arm, Scenes.Place ("Hand", 2, 0, arm) }.Select (g => g.AddComponent<Rigidbody> ()).ToArray ();
		var force = body.AddComponent<RagdollForce> ();
		force.startingVelocity = new Vector3 (1, 2, 3);
		Host.Frame ();
		Assert.All (bodies, r => Assert.Equal (force.startingVelocity, r.velocity));
	}

	[Fact]
	public void J28_PathDrawsAClosedLoopThroughItsChildrenAndDrawGizmosAGreenSphere () {
		var path = Scenes.Place ("Path").AddComponent<Path> ();
		path.LineColor = new Color (1, 0, 0, 1);
		var nodes = new[] { Scenes.Place ("N1", 0, 0, path.gameObject), Scenes.Place ("N2", 5, 0, path.gameObject), Scenes.Place ("N3", 5, 5, path.gameObject) }.Select (n => n.transform.position).ToArray ();
		var marker = Scenes.Place ("Marker", 7, 7).AddComponent<DrawGizmos> ().transform.position;
		Host.Frame ();
		// The loop begins with the closing edge N3 to N1 in LineColor; the marker gets a green
		// sphere of radius 0.5.
		Assert.Equal (new[] { ("line", path.LineColor, nodes[2], nodes[0], 0f), ("line", path.LineColor, nodes[0], nodes[1], 0f),
			("line", path.LineColor, nodes[1], nodes[2], 0f), ("sphere", Color.green, marker, marker, 0.5f) }, Host.drawn);
	}

	[Fact]
	public void J29_DinoBitesOnlyWhatIsTaggedCow () {
		var dino = Scenes.Place ("Dino");
		dino.AddComponent<dinattack> ();
		var moves = dino.AddComponent<Animation> ();
		// A Dino-tagged object plays nothing; only the Cow tag starts bite.
		Host.Collide (dino, new GameObject ("Rock") { tag = "Dino" });
		Assert.Null (moves.playing);
		Host.Collide (dino, new GameObject ("Cow") { tag = "Cow" });
		Assert.Equal ("bite", moves.playing);
	}
}
