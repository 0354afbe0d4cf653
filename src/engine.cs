/*
 * Heads the coach chain: Start seeds the first coach with its scaled gap, and dotProduct works
 * from dist, which Start sets to zero.
 */
using UnityEngine;

[System.Serializable]
public class engine : MonoBehaviour {
	public Transform next;
	public float dist, resp;
	public virtual void Start (  ) 
	{
		dist=0;
		( (coach) next.GetComponent ( typeof( coach ))).CalculateDistance( Vector3.Distance( transform.position, next.position)*0.278f);
	}
	
	public virtual float dotProduct ( Transform player ) 
	{
		
		// Unlike coach, resp here holds the scaled z offset in player space, not a straight
		// distance.
		resp=player.InverseTransformPoint(transform.position).z*0.278f;
		
		
		
		return (player.InverseTransformPoint( transform.position).z>=0) ?
			dist+ (  Vector3.Distance( transform.localPosition, player.position))*0.278f : dist - (  Vector3.Distance( transform.localPosition, player.position))*0.278f;
	}
	
	public virtual void Main (  ) 
	{
	}

}
