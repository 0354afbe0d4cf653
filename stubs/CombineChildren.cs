// Stand-in for the engine package's CombineChildren script: on Start it joins the MeshFilter meshes
// of its children into one mesh on its own object and turns the children's renderers off.
using System.Collections.Generic;
using UnityEngine;

public class CombineChildren : MonoBehaviour
{
	void Start()
	{
		var vertices = new List<Vector3>();
		for (var i = 0; i < transform.childCount; i++)
		{
			var child = transform.GetChild(i);
			var filter = child.GetComponent<MeshFilter>();
			if (filter)
				foreach (var v in filter.mesh.vertices)
					vertices.Add(transform.InverseTransformPoint(child.position + Quaternion.Turn(child.rotation, v)));
			if (child.renderer)
				child.renderer.enabled = false;
		}
		var own = GetComponent<MeshFilter>() ?? (MeshFilter)gameObject.AddComponent(typeof(MeshFilter));
		own.mesh = new Mesh { name = "Combined", vertices = vertices.ToArray() };
	}
}
