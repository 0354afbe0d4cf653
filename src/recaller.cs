/*
 * A trigger that sends any object whose root is tagged Player back through its respawner's recall.
 */
using UnityEngine;

[System.Serializable]
public class recaller : MonoBehaviour {
	public virtual void OnTriggerEnter ( Collider other ) 
	{
		if (other.transform.root.gameObject.tag == "Player"){
			Debug.Log ("die");
			other.transform.root.gameObject.GetComponent <respawner>().recall();
		}
	}
	
	public virtual void Main (  ) 
	{
	}

}
