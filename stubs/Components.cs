// Stand-in for the Unity engine's components that src/ calls, each a plain holder of its state: Animation (the clip
// playing), Animator (its parameters), AudioSource, Rigidbody, WheelCollider (rpm is what physics would report, set
// by the host), Mesh with CombineInstance, MeshFilter and MeshCollider, and NavMeshAgent, which each frame moves its
// transform straight toward its destination at speed × deltaTime.
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

public class Animation : Component {

	public string playing;

	public void CrossFade (string animation, float fadeLength = 0) => playing = animation;

	public void Play (string animation) => playing = animation;
}

public class Animator : Component {

	public readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();

	public void SetFloat (string name, float value) => parameters[name] = value;

	public void SetBool (string name, bool value) => parameters[name] = value;
}

public class AudioSource : Component {

	public bool isPlaying { get; private set; }

	public void Play () => isPlaying = true;

	public void Pause () => isPlaying = false;
}

public class Rigidbody : Component {

	public bool isKinematic;

	public Vector3 velocity, centerOfMass;
}

public class WheelCollider : Component {

	public float steerAngle, motorTorque, rpm;
}

/// <summary>
/// Vertices only: no triangles or normals are held.
/// </summary>
public class Mesh : Object {

	public Vector3[] vertices = new Vector3[0];

	/// <summary>
	/// Puts each mesh's vertices through its matrix and joins them.
	/// </summary>
	public void CombineMeshes (CombineInstance[] combine) =>
		vertices = combine.SelectMany (c => c.mesh.vertices.Select (v => Vector3.From (N.Vector3.Transform (v.Num, c.transform)))).ToArray ();

	public void RecalculateNormals () {
	}
}

public struct CombineInstance {

	public Mesh mesh;

	public N.Matrix4x4 transform;
}

public class MeshFilter : Component {

	public Mesh sharedMesh;

	public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
}

public class MeshCollider : Component {

	public Mesh sharedMesh;
}

public class NavMeshAgent : Component {

	public float speed;

	public Vector3 destination;

	bool going;

	public void SetDestination (Vector3 target) {
		destination = target;
		going = true;
	}

	void Update () {
		if (going)
			transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
	}
}
}
