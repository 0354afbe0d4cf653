/*
 * Puts this object's rigidbody to sleep on its first frame.
 */
using UnityEngine;
using System;

[Serializable]
public class SleepEnforcer : MonoBehaviour
{
	public SleepEnforcer()
	{
	}
	
	public virtual void Start()
	{
		this.rigidbody.Sleep();
	}
	
	public virtual void Main()
	{
	}
}
