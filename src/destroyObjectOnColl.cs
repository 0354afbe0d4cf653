using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyObjectOnColl : MonoBehaviour
{
	public string basis;
	public float basisSpeed;
	public float basisTimer;
	public bool selfDestruct;
	public GameObject collidedObj;
	public virtual void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "Player")
		{
			collidedObj = other.gameObject;
			StartCoroutine_Auto(vanish());
		}
	}
	
	public virtual IEnumerator vanish()
	{
		// "speed" destroys the colliding player at basisSpeed or faster, "approach" whatever its
		// speed. Those and "timer" then wait basisTimer before destroying this object.
		// selfDestruct destroys it at the end.
		string mode = basis;
		if(mode == "speed")
		{
			if(!(collidedObj.rigidbody.velocity.magnitude < basisSpeed))
			{
				Destroy(collidedObj);
			}
		}
		if(mode == "approach")
		{
			Destroy(collidedObj);
		}
		if(mode == "speed" || mode == "approach" || mode == "timer")
		{
			yield return (new WaitForSeconds(basisTimer));
			Destroy(this.gameObject);
		}
		if(selfDestruct)
		{
			Destroy(this.gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
