/*
 * At start, merges every child mesh into one mesh on this object, snaps its vertices to a 0.1
 * grid, recalculates normals and adds a MeshCollider that uses the result.
 */
using UnityEngine;

public class mergeMeshes : MonoBehaviour
{
	[TextArea(3, 10)]
	public string Note = "Read/Write Enabled must be set to true on the import settings of each mesh";

	private void Start()
	{
		MeshFilter[] componentsInChildren = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] array = new CombineInstance[componentsInChildren.Length];
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			array[i].mesh = componentsInChildren[i].sharedMesh;
			// Each part is baked with its localToWorldMatrix, so the combined vertices are in
			// world space.
			array[i].transform = componentsInChildren[i].transform.localToWorldMatrix;
		}
		MeshFilter meshFilter = base.gameObject.AddComponent<MeshFilter>();
		meshFilter.mesh = new Mesh();
		meshFilter.mesh.CombineMeshes(array);
		Mesh mesh = meshFilter.mesh;
		Vector3[] vertices = mesh.vertices;
		// Each coordinate is rounded to one decimal: for example, x = 1.234 becomes 12.34, rounds
		// to 12, and then becomes 1.2.
		for (int j = 0; j < vertices.Length; j++)
		{
			float x = vertices[j].x;
			x *= 10f;
			x = Mathf.Round(x);
			x *= 0.1f;
			float y = vertices[j].y;
			y *= 10f;
			y = Mathf.Round(y);
			y *= 0.1f;
			float z = vertices[j].z;
			z *= 10f;
			z = Mathf.Round(z);
			z *= 0.1f;
			vertices[j] = new Vector3(x, y, z);
		}
		mesh.vertices = vertices;
		meshFilter.mesh.RecalculateNormals();
		MeshCollider meshCollider = base.gameObject.AddComponent<MeshCollider>();
		meshCollider.sharedMesh = null;
		meshCollider.sharedMesh = base.transform.GetComponent<MeshFilter>().mesh;
	}
}
