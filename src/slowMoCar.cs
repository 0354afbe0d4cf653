/*
 * shiftCam moves the camera onto a given point and parents it there. It then runs the game at 0.3
 * speed until resetTime restores normal speed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class slowMoCar : MonoBehaviour
{
	// The camera, child 2 until the first trigger reparents it.
	private Transform cam;
	
	public slowMoCar()
	{
	}
	
	public virtual IEnumerator shiftCam(Transform recPoint)
	{
		if (!cam) cam = this.transform.GetChild(2);
		cam.position = recPoint.position;
		cam.rotation = recPoint.rotation;
		cam.parent = recPoint;
		Time.timeScale = 0.30f;
		// WaitForSeconds counts scaled time, so at a time scale of 0.3 this lasts about 10 real
		// seconds.
		yield return new WaitForSeconds(3);
		this.resetTime();
	}
	
	public virtual void resetTime()
	{
		Time.timeScale = 1;
	}
	
	public virtual void Main()
	{
	}
}
