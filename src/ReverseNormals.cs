using UnityEngine;

[RequireComponent (typeof (MeshFilter))]
public class ReverseNormals : MonoBehaviour
{
	//used for reversing normals on the ground and walls
	void Start ()
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter != null)
		{
			Mesh mesh = filter.mesh;
			
			Vector3[] normals = mesh.normals;
			for (int i=0;i<normals.Length;i++)
				normals[i] = -normals[i];
			mesh.normals = normals;
			
			for (int m=0;m<mesh.subMeshCount;m++)
			{
				int[] triangles = mesh.GetTriangles(m);
				// Swapping two corners of each triangle reverses its winding, so faces render from
				// the inside to match the flipped normals.
				for (int i=0;i<triangles.Length;i+=3)
				{
					int temp = triangles[i + 0];
					triangles[i + 0] = triangles[i + 1];
					triangles[i + 1] = temp;
				}
				mesh.SetTriangles(triangles, m);
			}
	}
		//setths sharedmesh so it recalculates correctly after noirmals have been reversed
		GetComponent<MeshCollider>().sharedMesh = filter.mesh;
	}
}
