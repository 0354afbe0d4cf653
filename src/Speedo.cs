/*
 * Draws a speedometer dial with a rotating needle for the object tagged "Player". Start waits one
 * second and then takes the rigidbody from that object or its root, along with the top speed from
 * its PlayerCar_Script1. Update samples the speed, and OnGUI turns that speed into a needle angle.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Speedo : MonoBehaviour
{
	public Texture2D dialTex ;
	
	public Texture2D needleTex ;
	
	public Vector2 dialPos ;
	
	public float topSpeed ;
	
	public float stopAngle ;
	
	public float topSpeedAngle ;
	
	public float speed ;
	
	public Rigidbody car ;
	
	public Speedo()
	{
	}
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		GameObject fullcar = GameObject.FindWithTag("Player");
		if (fullcar.rigidbody)
		{
			this.car = (Rigidbody) fullcar.GetComponent(typeof(Rigidbody));
		}
		else
		{
			// When the tagged object has no rigidbody of its own, the root's rigidbody is used,
			// and PlayerCar_Script1 is then looked up on the root.
			this.car = (Rigidbody) fullcar.transform.root.GetComponent(typeof(Rigidbody));
		}
		this.topSpeed = ((PlayerCar_Script1) this.car.GetComponent(typeof(PlayerCar_Script1))).TellMaxSpeed();
	}
	
	public virtual void OnGUI()
	{
		// The dial is drawn offset by (200, 120) from dialPos, and the pivot below is its centre.
		GUI.DrawTexture(new Rect(this.dialPos.x + 200, this.dialPos.y + 120, this.dialTex.width, this.dialTex.height), this.dialTex);
		Vector2 pivot = new Vector2(this.dialPos.x + this.dialTex.width / 2 + 200, this.dialPos.y + this.dialTex.height / 2 + 120);
		// The GUI matrix is saved before rotating and restored after the needle is drawn, so later
		// GUI drawing is not rotated.
		Matrix4x4 matrix = GUI.matrix;
		float speedFraction = this.speed / this.topSpeed;
		// Lerp clamps the fraction, so the needle stops at topSpeedAngle beyond top speed. With
		// angles -30 and 210 and a top speed of 60, a speed of 30 gives 90 degrees.
		float needleAngle = Mathf.Lerp(this.stopAngle, this.topSpeedAngle, speedFraction);
		GUIUtility.RotateAroundPivot(needleAngle, pivot);
		// The needle's left edge sits on the pivot and it is centred vertically, so it swings
		// around its base.
		GUI.DrawTexture(new Rect( pivot.x, pivot.y - this.needleTex.height / 2, this.needleTex.width, this.needleTex.height), this.needleTex);
		GUI.matrix = matrix;
	}
	
	public virtual void Update()
	{
		if (this.car != null)
		{
			this.speed = this.car.velocity.magnitude;
		}
	}
	
	public virtual void Main()
	{
	}
}
