/*
 * One second after Start, maps an atlas rectangle onto a quad's UVs, then waits another second and
 * calls combine.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System;

[System.Serializable]
public class uvEdit : MonoBehaviour {
	public int noVer;
	public float ulX,ulY,lrX,lrY;
	public string meshCode ;
	
	public virtual  IEnumerator Start (  ) 
	{
		yield return new WaitForSeconds( 1);
		StartCoroutine_Auto ( useAtlas () );
	}
	
	public virtual  IEnumerator useAtlas (  ) 
	{
		var mesh=((MeshFilter)GetComponent( typeof(MeshFilter ))).mesh;
		var vertices=mesh.vertices;
		var uvs=new Vector2[vertices.Length];
		this.noVer=Extensions.get_length(vertices);
		// Needs at least four vertices: 1 gets upper-left, 0 lower-left, 3 lower-right, 2
		// upper-right. Any further vertices keep UV (0,0).
		uvs[1]= new Vector2 ( ulX, ulY);
		uvs[0]= new Vector2 ( ulX, lrY);
		uvs[3]= new Vector2 ( lrX, lrY);
		uvs[2]= new Vector2 ( lrX, ulY);
		mesh.uv=uvs;
		yield return new WaitForSeconds( 1);
		combine ();
	}
	
	public virtual void combine (  ) 
	{
	}
	
	public virtual void Main (  ) 
	{
	}

}
