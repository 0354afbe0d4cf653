/*
 * Gives the car rear-wheel drive from the keyboard. W drives and S brakes the back wheels only
 * while both are grounded, and releasing a key clears its torque.
 */
using UnityEngine;

[System.Serializable]
public class carControllScript : MonoBehaviour
{
	public WheelCollider FR;
	public WheelCollider FL;
	public WheelCollider BL;
	public WheelCollider BR;
	public float accTorque;
	public float decTorque;
	public Transform externalCentreOfMass;
	public virtual void Start()
	{
		// centerOfMass is in local space, so the marker's world position is converted first.
		this.rigidbody.centerOfMass = this.transform.InverseTransformPoint(externalCentreOfMass.position);
	}
	
	public virtual void FixedUpdate()
	{
		if(((Input.GetKey("w"))) && (BL.isGrounded && BR.isGrounded))
		{
			BL.motorTorque = accTorque;
			BR.motorTorque = accTorque;
		}
		if(Input.GetKey("s"))
		{
			if(BL.isGrounded && BR.isGrounded)
			{
				BL.brakeTorque = decTorque;
				BR.brakeTorque = decTorque;
			}
		}
		else
		{
			BL.brakeTorque = BR.brakeTorque = 0;
		}
		// Motor torque is cleared only when W is up, so holding W with the rear wheels in the air
		// keeps the last torque.
		if(!Input.GetKey("w"))
		{
			BL.motorTorque = BR.motorTorque = 0;
		}
	}
	
	public virtual void Main()
	{
	}
}
