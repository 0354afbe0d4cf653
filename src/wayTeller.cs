/*
 * A trigger that, when the Player root or an object named XUV(Clone) enters, starts DisplayWay
 * with this trigger's wayDir on the wayView object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class wayTeller : MonoBehaviour {
	public int wayDir;
	public GameObject wayView;
	
	public virtual  IEnumerator Start (  ) 
	{
		yield return new WaitForSeconds( 2);
		// wayView is found only 2 seconds after Start, so entries before then have no target.
		wayView=GameObject.Find("wayView");
	}
	
	public virtual void OnTriggerEnter ( Collider other ) 
	{
		if(( other.transform.root.gameObject.tag=="Player") || 
			other.transform.root.gameObject.name=="XUV(Clone)") {
			((wayViewScript) wayView.GetComponent( typeof( wayViewScript ))).StartCoroutine_Auto(((wayViewScript) wayView.GetComponent( typeof( wayViewScript ))).DisplayWay ( wayDir ));
		}
	}
	
	public virtual void Main (  ) 
	{
	}

}
