/*
 * Shows how far along the train this object is, as a percentage. Main schedules SearchNode, which
 * finds the train child nearest to this object. GetDistance then asks that child's coach or engine
 * for a signed distance and divides it by a per-level total.
 */
using UnityEngine;
using System;

[System.Serializable]
public class nodeSearch : MonoBehaviour {
	public Transform nearestNode, train;
	public float distleft;
	public float registerDelay;
	public GUIText UI ;
	public float totalDist;
	
	public int currentNode;

	// Use this for initialization
	public virtual void Start () 
	{
		train=GameObject.Find("TRAIN").transform;
		UI=(GUIText)GameObject.Find("TrainVal").GetComponent(typeof(GUIText ));
		// The level name picks the denominator for the percentage; any other level uses 4200.
		if ( Application.loadedLevelName=="canyon") 
			totalDist=4578; 
		else if ( Application.loadedLevelName=="finland") 
			totalDist=3266;
		else 
			totalDist=4200;
	}
	
	public virtual void SearchNode () 
	{
		nearestNode=train.GetChild(0);
		currentNode=0;
		for (int i=0; i<train.childCount;i++ ){
			// Strict less-than keeps the earlier child on ties, and index 0 wins when all
			// distances are equal.
			if ( Vector3.Distance( transform.position, train.GetChild(i).position) < Vector3.Distance(transform.position, nearestNode.position)){
				nearestNode=train.GetChild(i);
				currentNode=i;
			}
		}
		
		GetDistance();
	}
	
	public virtual void GetDistance () 
	{
		// If the node has neither component, distleft keeps its previous value.
		if ((coach) nearestNode.GetComponent ( typeof( coach ))) 
			distleft=( (coach) nearestNode.GetComponent ( typeof( coach ))).dotProduct( gameObject.transform );
		else if ((engine) nearestNode.GetComponent ( typeof( engine ))) 
			distleft=( (engine) nearestNode.GetComponent ( typeof( engine ))).dotProduct( gameObject.transform );
		
		// Example: distleft 2289 with totalDist 4578 gives "50 % "; a small negative like -0.5
		// floors to -1 and shows 1.
		UI.text= Mathf.Abs (Mathf.FloorToInt(distleft*100/totalDist)).ToString()+ " % " ;
	}
	
	public virtual float getDistLeft (  ) 
	{
		return distleft;
	}
	
	public virtual void Main (  ) 
	{
		InvokeRepeating ("SearchNode" ,1f,0.5f+registerDelay);
	}

}
