/*
 * Picks the dust material by level name at start. It pins the car by giving four wheel colliders a
 * mass of 10000 and frees them with mass 1. HoldTyres frees the wheels after holdTime, while
 * HoldForever never does.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class carCustomise : MonoBehaviour
{
	public WheelCollider[] tyreColliders;
	public ParticleRenderer[] dust;
	public Material whiteDust;
	public Material brownDust;
	public float holdTime;
	public virtual void Start()
	{
		int i;
		// Only the level named "Norway" gets white dust; every other level gets brown.
		if(Application.loadedLevelName == "Norway")
		{
			i = 0;
			for(; (i) < (dust).Length ; i += 1)
			{
				dust[i].material = whiteDust;
			}
		}
		else
		{
			i = 0;
			for(; (i) < (dust).Length ; i += 1)
			{
				dust[i].material = brownDust;
			}
		}
	}
	
	public virtual IEnumerator HoldTyres()
	{
		// The loops assume tyreColliders has at least four entries.
		for(int i = 0; i < 4; ++i)
		{
			tyreColliders[i].mass = 10000;
		}
		yield return (new WaitForSeconds(holdTime));
		FreeTyres();
	}
	
	public virtual void FreeTyres()
	{
		for(int i = 0; i < 4; ++i)
		{
			tyreColliders[i].mass = 1;
		}
	}
	
	public virtual void HoldForever()
	{
		for(int i = 0; i < 4; ++i)
		{
			tyreColliders[i].mass = 10000;
		}
	}
	
	public virtual void Main()
	{
	}
}
