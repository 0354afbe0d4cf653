/*
 * Keeps two spawn transforms: slot 0 holds the newest recorded pose and slot 1 the one before it.
 * Once a second, the poses shift when the object has moved far enough. recall returns the object
 * to the older pose.
 */
using UnityEngine;

[System.Serializable]
public class respawner : MonoBehaviour {
	public Transform[] spawnPts;
	private Vector3  currentPt;
	public float minDisForUpdate;



	
	public virtual void Start () 
	{
		// Needs at least two spawn points, and both start at the starting position.
		spawnPts[0].position=spawnPts[1].position=transform.position;
		currentPt=transform.position;
	}
	
	public virtual void UpdateSpawnPts (  ) 
	{
		if (Vector3.Distance ( transform.position, currentPt ) > minDisForUpdate ){
			spawnPts[1].position=spawnPts[0].position;
			spawnPts[1].rotation=spawnPts[0].rotation;
			
			spawnPts[0].position=transform.position;		
			spawnPts[0].rotation=transform.rotation;	
			
			currentPt=transform.position;
		}

	}
	
	public virtual void recall (  ) 
	{
		
		// Using slot 1, the older pose, avoids a pose that may have been recorded right at the
		// failure spot.
		transform.position=spawnPts[1].position;
		transform.rotation=spawnPts[1].rotation ;
		rigidbody.velocity= new Vector3( 0, 0, 0);
		
	}
	
	public virtual void Main (  ) 
	{
		InvokeRepeating ("UpdateSpawnPts" , 1, 1 );
	}

}
