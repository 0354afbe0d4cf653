/*
 * After a random delay, walks the direct children of this transform. A child without a BoxCollider
 * gets one if addCollider is set. When addMat is set, mat goes on any child's BoxCollider, whether
 * it already existed or was just added.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class boxColliderAdder : MonoBehaviour
{
	public bool addMat;
	public bool addCollider;
	public int childrenNo;
	public PhysicMaterial mat;
	public float wait;
	public virtual IEnumerator Start()
	{
		// Random.value lies between 0 and 1, so the delay is 2 to 3 seconds.
		wait = (Random.value) + 2;
		yield return (new WaitForSeconds(wait));
		Setup();
	}
	
	public virtual void Setup()
	{
		childrenNo = transform.childCount;
		for(int i = 0; i < childrenNo; ++i)
		{
			if(!((BoxCollider)transform.GetChild(i).gameObject.GetComponent(typeof(BoxCollider))))
			{
				if(addCollider)
				{
					transform.GetChild(i).gameObject.AddComponent(typeof(BoxCollider));
					if(addMat)
					{
						((BoxCollider)transform.GetChild(i).gameObject.GetComponent(typeof(BoxCollider))).material = mat;
					}
				}
			}
			else
			{
				if(addMat)
				{
					((BoxCollider)transform.GetChild(i).gameObject.GetComponent(typeof(BoxCollider))).material = mat;
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
