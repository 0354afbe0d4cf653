/*
 * Keeps draw and detail distances across scenes, and Report copies them into zzSTART's
 * STARTRallyScript.
 */
using UnityEngine;

[System.Serializable]
public class videoManScript : MonoBehaviour
{
	public float drawDistance;
	public float detailDistance;
	
	public virtual void Start () 
	{
		if (GameObject.Find (gameObject.name) == gameObject)
			{
			}
			else
				Destroy(transform.gameObject);
			DontDestroyOnLoad (transform.gameObject);
	}
		
	public virtual void Report ()
	{
		((STARTRallyScript)GameObject.Find("zzSTART").GetComponent(typeof(STARTRallyScript))).draw = (int)drawDistance;
		((STARTRallyScript)GameObject.Find("zzSTART").GetComponent(typeof(STARTRallyScript))).detail = (int)detailDistance;
	}
	
	public virtual void Main ()
	{
	}
	
}
