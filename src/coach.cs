/*
 * Each coach stores its running distance along a chain of linked coaches, passed forward by
 * CalculateDistance, and dotProduct turns that distance into a signed distance for a player.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class coach : MonoBehaviour {
	public float dist;
	public Transform next;
	public float resp;
	
	
	public virtual void CalculateDistance ( object distRec ) 
	{
		dist=RuntimeServices.UnboxSingle ( distRec );
		// The last coach has no next, and the chain ends there.
		if (next)
		( (coach) next.GetComponent ( typeof( coach ))).CalculateDistance( dist + Vector3.Distance( transform.position, next.position)*0.278f);
	}
	
	public virtual float dotProduct ( Transform player ) 
	{
		resp=Vector3.Distance( transform.localPosition, player.position)*0.278f;
		// Adds the scaled gap when this coach is at or ahead of the player on the player's local z
		// axis, and subtracts it otherwise.
		return (player.InverseTransformPoint( transform.position).z>=0) ?
			dist+ (  Vector3.Distance( transform.localPosition, player.position))*0.278f : dist - (  Vector3.Distance( transform.localPosition, player.position))*0.278f;
	}
	
	public virtual void Main (  ) 
	{
	}

}
