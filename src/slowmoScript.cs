/*
 * Starts slow motion when the player enters this trigger, by running shiftCam with camPoint on the
 * player's slowMoCar component.
 */
using UnityEngine;
using System;

[Serializable]
public class slowmoScript : MonoBehaviour
{
	public Transform camPoint ;
	
	public Collider car ;
	
	public slowmoScript()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// car is replaced by any collider that enters, but only a "Player"-tagged one starts slow
		// motion.
		this.car = other;
		if (other.gameObject.tag == "Player")
		{
			this.StartSlowMo();
		}
	}
	
	public virtual void StartSlowMo()
	{
		((slowMoCar) this.car.gameObject.GetComponent(typeof(slowMoCar))).StartCoroutine_Auto(((slowMoCar)this.car.gameObject.GetComponent(typeof(slowMoCar))).shiftCam(this.camPoint));
	}
	
	public virtual void Main()
	{
	}
}
