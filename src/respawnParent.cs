/*
 * On Start, tags each direct child of this object as reSpawner.
 */
using UnityEngine;

[System.Serializable]
public class respawnParent : MonoBehaviour {
	public virtual void Start () 
	{
		for (int i=0; i<transform.childCount; i++) {
			transform.GetChild ( i ).gameObject.tag="reSpawner";
		}
	}
	
	public virtual void Main (  ) 
	{
	}

}
