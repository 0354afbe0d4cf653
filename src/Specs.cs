using System;

/// <summary>
/// A car's tuning as PlayerCar_Script1 reads it: boost or driving torque by speed, the top speed,
/// and the steering angle in three speed bands.
/// </summary>
[Serializable]
public class Specs
{
	public float boostSpeed;
	
	public float boostRPM;
	
	public float drivingRPM;
	
	public float maxSpeed;
	
	public float lowSpeed;
	
	public float medSpeed;
	
	public float lowSpeedSteer;
	
	public float medSpeedSteer;
	
	public float highSpeedSteer;
}
