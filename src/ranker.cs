/*
 * Start collects the candidate-tagged objects. UpdateCandidates runs every half second, copies
 * each one's nodeSearch distleft and sorts only the distances in ascending order, so the results
 * are not tied back to the objects.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ranker : MonoBehaviour {
	public GameObject[] candidates;
	public float[] sortedCandDist;
	public float[] sortedCandName;
	
	// Use this for initialization
	public virtual void Start () 
	{
		candidates=GameObject.FindGameObjectsWithTag ( "candidate");
		for ( int i=0; i<Extensions.get_length(candidates); i++) {
			// Requires sortedCandDist to be at least as long as candidates, or this throws.
			sortedCandDist[i]=0;
		}
		
	}
	
	public virtual void UpdateCandidates () 
	{
		for ( int i=0; i<Extensions.get_length(candidates); i++) {
			sortedCandDist[i]=((nodeSearch) candidates[i].transform.GetComponent ( typeof( nodeSearch ))).distleft;
		}
		
		// Each pass swaps the smallest remaining distance into place j.
		for ( int j=0; j<Extensions.get_length(candidates); j++) {
		var smallest=sortedCandDist[j]; 
		// Trace for 3,1,2: j=0 swaps in 1 to give 1,3,2; j=1 swaps 2 with 3 to give 1,2,3.
		for ( int i=j+1; i<Extensions.get_length(candidates); i++) {
			if (sortedCandDist[i]<smallest) {
				var supp=sortedCandDist[i];
				sortedCandDist[i]=sortedCandDist[j];
				sortedCandDist[j]=supp;
				smallest=supp;
			}
		}
		}
		
	}
	
	public virtual void RegisterCandidates ( string name ) 
	{
		// Ignores name and only logs.
		Debug.Log ( "nothing");
	}
	
	public virtual void Main (  ) 
	{
		InvokeRepeating ("UpdateCandidates",1, 0.5f);
	}

}
