/*
 * Plays the drift clip in a loop. Each frame it sets the volume from the wheel's rpm while the
 * sideways slip is larger than driftingSlip, and mutes it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class WheelColliderScript : MonoBehaviour
{
	public AudioClip driftSound;
	public float driftingSlip;
	public string str;
	public virtual void Start()
	{
		audio.clip = driftSound;
		audio.loop = true;
		audio.Play();
	}
	
	public virtual void Update()
	{
		WheelHit hit;
		hit = new WheelHit();
		WheelCollider wheel = (WheelCollider)this.GetComponent(typeof(WheelCollider));
		wheel.GetGroundHit(out hit);
		if((Mathf.Abs(hit.sidewaysSlip)) > driftingSlip)
		{
			// The rpm is scaled by 100 here, so 50 rpm gives volume 0.5.
			audio.volume = ((WheelCollider)this.GetComponent(typeof(WheelCollider))).rpm / 100;
		}
		else
		{
			audio.volume = 0;
		}
	}
	
	public virtual void Main()
	{
	}
}
