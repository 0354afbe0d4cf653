/*
 * After a one-second delay, copies the mesh's vertices, averages their x and y into CM, and turns
 * every vertex about CM by theeta radians in the XY plane before writing them back. The calls run
 * in a fixed chain: Start, then initiate, which sets noVer before calcCM divides by it, then
 * calcCM, which calls rotate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UVrotate : MonoBehaviour
{
	private int noVer;
	public Vector2 CMsum;
	public Vector2 CM;
	private float dist;
	private float currAngle;
	private float futAngle;
	public float theeta;
	public Vector3[] dvertices;
	public virtual IEnumerator Start()
	{
		yield return (new WaitForSeconds(1));
		initiate();
	}
	
	public virtual void initiate()
	{
		Mesh mesh = ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh;
		dvertices = mesh.vertices;
		noVer = (dvertices).Length;
		calcCM();
		// rotate has already changed dvertices by this point, so the mesh gets the turned
		// positions.
		mesh.vertices = dvertices;
		return;
	}
	
	public virtual void calcCM()
	{
		for(int i = 0; i < (dvertices).Length; i++)
		{
			CMsum.x += dvertices[i].x;
			CMsum.y += dvertices[i].y;
			// CM is recomputed on every pass, and only the value after the last vertex is the
			// mean; for vertices (0,0) and (2,0) it ends at (1,0).
			CM.x = (CMsum.x) / (noVer);
			CM.y = (CMsum.y) / (noVer);
		}
		rotate();
		return;
	}
	
	public virtual void rotate()
	{
		// Each vertex is moved by the difference between its positions at currAngle and currAngle
		// plus theeta (radians), at distance dist from CM.
		for(int i = 0; i < noVer; i++)
		{
			dist = Vector2.Distance(CM, dvertices[i]);
			currAngle = Mathf.Atan2(dvertices[i].y - CM.y, dvertices[i].x - CM.x);
			futAngle = (currAngle) + (theeta);
			dvertices[i].x -= (dist) * (Mathf.Cos(currAngle)) - (dist) * (Mathf.Cos(futAngle));
			dvertices[i].y -= (dist) * (Mathf.Sin(currAngle)) - (dist) * (Mathf.Sin(futAngle));
		}
	}
	
	public virtual void Main()
	{
	}
}
