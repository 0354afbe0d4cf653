/*
 * Drives a wheel-collider car every frame from the Vertical and Horizontal input axes and shows
 * its speed and gear in two GUI texts found by name in Start. Update reads the rigidbody speed and
 * then sets, in order, the speed text, the respawn key, the engine torque from mySpecs, the drag,
 * the engine RPM and the gear through ShiftGears, the engine sound pitch, the handbrake friction,
 * the braking or drive torque, and a steering angle chosen by speed band. The spawn pose is kept
 * between calls: Start records it, a "spawnPoint" trigger replaces it, and Respawn restores it.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class PlayerCar_Script1 : MonoBehaviour
{
	/// <summary>
	/// Time.time of the last accepted R press; it starts at 0, so a respawn is allowed only after
	/// more than 3 seconds of play.
	/// </summary>
	public float lastReq;
	
	public WheelCollider FrontLeftWheel ;
	
	public WheelCollider FrontRightWheel ;
	
	public WheelCollider BackLeftWheel ;
	
	public WheelCollider BackRightWheel ;
	
	/// <summary>
	/// When non-zero, only the y of the rigidbody's centre of mass is replaced with this value;
	/// when zero, relativeComDefinition supplies the whole centre.
	/// </summary>
	public float comMod ;
	
	public Transform relativeComDefinition ;
	
	private Vector3 spawnPoint = new Vector3();
	
	private Quaternion spawnRotation = new Quaternion();
	
	/// <summary>
	/// Lerp weight, clamped by Mathf.Lerp to 0..1, that sets how the Space key swaps wheel
	/// stiffness in Update.
	/// </summary>
	public float handBrakeSmoothing ;
	
	public GUIText speedUI ;
	
	public GUIText gearUI ;
	
	public float carSpeed ;
	
	public float[] GearRatio ;
	
	/// <summary>
	/// Index into GearRatio, so GearRatio must hold at least one entry.
	/// </summary>
	public int CurrentGear = 0;
	
	public bool rpm8times = false;
	
	public float currentRPM ;
	
	public float EngineTorque;
	
	public float MaxEngineRPM = 3000.0f;
	
	public float MinEngineRPM = 1000.0f;
	
	/// <summary>
	/// Average front-wheel rpm times the current gear ratio; ShiftGears and the audio pitch read
	/// it.
	/// </summary>
	private float EngineRPM = 0.0f;
	
	/// <summary>
	/// Drag scale used while throttling: 3 above mySpecs.maxSpeed, otherwise 1.
	/// </summary>
	public float dragMulti;
	
	public PitchLevels myPitchLevels ;
	
	public Specs mySpecs ;
	
	public float pitchDrop ;
	
	public float rpmSample;
	
	public PlayerCar_Script1()
	{
		this.MaxEngineRPM = 3000.0f;
		this.MinEngineRPM = 1000.0f;
	}
	
	public virtual void Start()
	{
		this.gearUI = (GUIText) GameObject.Find("GearVal").GetComponent(typeof(GUIText));
		this.speedUI = (GUIText) GameObject.Find("SpeedVal").GetComponent(typeof(GUIText));
		this.lastReq = 0;
		this.dragMulti = 1;
		if (this.comMod != 0)
		{
			Vector3 centerOfMass = this.rigidbody.centerOfMass;
			centerOfMass.y = this.comMod;
			this.rigidbody.centerOfMass = centerOfMass;
		}
		else
		{
			this.rigidbody.centerOfMass = this.relativeComDefinition.localPosition;
		}
		this.spawnPoint = this.transform.position;
		this.spawnRotation = this.transform.rotation;
	}
	
	public virtual void Update()
	{
		// Speed as velocity magnitude; the branches below zero-pad its floor to three digits, for
		// example 7.4 gives "007", 42.9 gives "042" and 150 gives "150".
		this.carSpeed = this.gameObject.rigidbody.velocity.magnitude;
		if (!(this.carSpeed < 10))
		{
			if (!(this.carSpeed < 100))
			{
				this.speedUI.text = "" + Mathf.FloorToInt(this.carSpeed);
			}
			else
			{
				this.speedUI.text = "0" + Mathf.FloorToInt(this.carSpeed);
			}
		}
		else
		{
			this.speedUI.text = "00" + Mathf.FloorToInt(this.carSpeed);
		}
		if (Input.GetKeyDown(KeyCode.R))
		{
			// Pressing R at 5.0 s respawns and sets lastReq to 5; another press at 7.5 s is
			// ignored because the gap is not more than 3 s.
			if (!(Time.time - this.lastReq <= 3))
			{
				this.lastReq = Time.time;
				this.Respawn();
			}
		}
		if (this.carSpeed < this.mySpecs.boostSpeed)
		{
			this.EngineTorque = this.mySpecs.boostRPM;
		}
		else
		{
			this.EngineTorque = this.mySpecs.drivingRPM;
		}
		// At 50 units/s with throttle the drag is 50 * 1 / 1000 = 0.05; without throttle it is 50
		// / 300 ≈ 0.17, so coasting slows the car far more.
		if (Input.GetAxis("Vertical") > 0)
		{
			this.rigidbody.drag = this.rigidbody.velocity.magnitude * this.dragMulti / 1000;
		}
		else
		{
			this.rigidbody.drag = this.rigidbody.velocity.magnitude / 300;
		}
		// dragMulti is updated after the drag is set, so crossing maxSpeed raises the throttle
		// drag to three times from the next frame.
		if (this.rigidbody.velocity.magnitude > this.mySpecs.maxSpeed)
		{
			this.dragMulti = 3;
		}
		else
		{
			this.dragMulti = 1;
		}
		this.rpmSample = (this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2;
		// For example, front wheels at 500 rpm in a gear with ratio 4 give an EngineRPM of 2000.
		this.EngineRPM = (this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2 * this.GearRatio[this.CurrentGear];
		this.ShiftGears();
		// Pitch rises from 0.8 with RPM: 1500 / 3000 + 0.8 = 1.3. The cap at 2 is reached once
		// |EngineRPM| is at least 1.2 * MaxEngineRPM.
		this.audio.pitch = Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 0.8f;
		if (this.audio.pitch > 2)
		{
			this.audio.pitch = 2;
		}
		// The two branches use mirrored Lerps. At handBrakeSmoothing 1, holding Space gives front
		// forward stiffness 0.05 and rear sideways 0.007, while releasing gives 0.1 and 0.0135. At
		// 0 the values swap, and at 0.5 both branches give 0.075 and 0.01025.
		if (Input.GetKey(KeyCode.Space))
		{
			float frontStiffness = Mathf.Lerp(0.1f, 0.05f, this.handBrakeSmoothing);
			WheelFrictionCurve frontRightFriction = this.FrontRightWheel.forwardFriction;
			frontRightFriction.stiffness = frontStiffness;
			this.FrontRightWheel.forwardFriction = frontRightFriction;
			WheelFrictionCurve frontLeftFriction = this.FrontLeftWheel.forwardFriction;
			frontLeftFriction.stiffness = frontStiffness;
			this.FrontLeftWheel.forwardFriction = frontLeftFriction;
			float backStiffness = Mathf.Lerp(0.0135f, 0.007f, this.handBrakeSmoothing);
			WheelFrictionCurve backRightFriction = this.BackRightWheel.sidewaysFriction;
			backRightFriction.stiffness = backStiffness;
			this.BackRightWheel.sidewaysFriction = backRightFriction;
			WheelFrictionCurve backLeftFriction = this.BackLeftWheel.sidewaysFriction;
			backLeftFriction.stiffness = backStiffness;
			this.BackLeftWheel.sidewaysFriction = backLeftFriction;
		}
		else
		{
			float frontStiffness = Mathf.Lerp(0.05f, 0.1f, this.handBrakeSmoothing);
			WheelFrictionCurve frontRightFriction = this.FrontRightWheel.forwardFriction;
			frontRightFriction.stiffness = frontStiffness;
			this.FrontRightWheel.forwardFriction = frontRightFriction;
			WheelFrictionCurve frontLeftFriction = this.FrontLeftWheel.forwardFriction;
			frontLeftFriction.stiffness = frontStiffness;
			this.FrontLeftWheel.forwardFriction = frontLeftFriction;
			float backStiffness = Mathf.Lerp(0.007f, 0.0135f, this.handBrakeSmoothing);
			WheelFrictionCurve backRightFriction = this.BackRightWheel.sidewaysFriction;
			backRightFriction.stiffness = backStiffness;
			this.BackRightWheel.sidewaysFriction = backRightFriction;
			WheelFrictionCurve backLeftFriction = this.BackLeftWheel.sidewaysFriction;
			backLeftFriction.stiffness = backStiffness;
			this.BackLeftWheel.sidewaysFriction = backLeftFriction;
			this.FrontLeftWheel.brakeTorque = this.FrontRightWheel.brakeTorque = 0;
		}
		// A negative product means the front-left wheel spins against the requested direction, so
		// the front wheels brake instead. motorTorque is not changed here, so the wheels keep the
		// last drive torque that was set.
		if (this.FrontLeftWheel.rpm * Input.GetAxis("Vertical") < 0)
		{
			this.rpm8times = true;
			this.FrontLeftWheel.brakeTorque = 160;
			this.FrontRightWheel.brakeTorque = 160;
		}
		else
		{
			this.rpm8times = false;
			this.FrontLeftWheel.brakeTorque = 0;
			this.FrontRightWheel.brakeTorque = 0;
			if (!(this.currentRPM >= 2060))
			{
				// Drive torque is the spec torque divided by the gear ratio and scaled by
				// throttle; for example 200 / 4 * 0.5 gives 25.
				this.FrontLeftWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * Input.GetAxis("Vertical");
				this.FrontRightWheel.motorTorque = this.EngineTorque / this.GearRatio[this.CurrentGear] * Input.GetAxis("Vertical");
			}
		}
		// Steering picks a band. With lowSpeed 10 and medSpeed 30, a speed of 20 uses
		// medSpeedSteer, and 30 or more uses highSpeedSteer.
		if (!(this.rigidbody.velocity.magnitude >= this.mySpecs.lowSpeed))
		{
			this.FrontLeftWheel.steerAngle = this.mySpecs.lowSpeedSteer * Input.GetAxis("Horizontal");
			this.FrontRightWheel.steerAngle = this.mySpecs.lowSpeedSteer * Input.GetAxis("Horizontal");
		}
		else
		{
			if (!(this.rigidbody.velocity.magnitude >= this.mySpecs.medSpeed))
			{
				this.FrontLeftWheel.steerAngle = this.mySpecs.medSpeedSteer * Input.GetAxis("Horizontal");
				this.FrontRightWheel.steerAngle = this.mySpecs.medSpeedSteer * Input.GetAxis("Horizontal");
			}
			else
			{
				this.FrontLeftWheel.steerAngle = this.mySpecs.highSpeedSteer * Input.GetAxis("Horizontal");
				this.FrontRightWheel.steerAngle = this.mySpecs.highSpeedSteer * Input.GetAxis("Horizontal");
			}
		}
	}
	
	/// <summary>
	/// Only the front-left wheel's rpm is used to pick a gear. Both searches leave CurrentGear
	/// unchanged when no ratio qualifies.
	/// </summary>
	public virtual void ShiftGears()
	{
		int gear;
		if (this.EngineRPM >= this.MaxEngineRPM)
		{
			gear = this.CurrentGear;
			// Upshift takes the lowest index whose ratio drops below MaxEngineRPM. With ratios
			// [4,3,2,1], 900 rpm and a max of 3000, 3600 fails and 2700 passes, so gear index 1 is
			// chosen and shown as "2".
			for (int i = 0; i < this.GearRatio.Length; i++)
			{
				if (!(this.FrontLeftWheel.rpm * this.GearRatio[i] >= this.MaxEngineRPM))
				{
					gear = i;
					break;
				}
			}
			this.CurrentGear = gear;
		}
		if (this.EngineRPM <= this.MinEngineRPM)
		{
			gear = this.CurrentGear;
			// Downshift scans from the last index and takes the first ratio that lifts RPM above
			// MinEngineRPM. At 300 rpm with the same ratios, only index 0 (1200 > 1000) passes.
			for (int i = this.GearRatio.Length - 1; 0 <= i; i--)
			{
				if (!(this.FrontLeftWheel.rpm * this.GearRatio[i] <= this.MinEngineRPM))
				{
					gear = i;
					break;
				}
			}
			this.CurrentGear = gear;
		}
		// Throttle above 0.2 shows the 1-based gear and below -0.2 shows "r". Between them the
		// text keeps its last value.
		if (!(Input.GetAxis("Vertical") > 0.2f))
		{
			if (Input.GetAxis("Vertical") < -0.2f)
			{
				this.gearUI.text = "r";
			}
		}
		else
		{
			this.gearUI.text = (this.CurrentGear + 1).ToString();
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// A checkpoint trigger stores the car's current pose, not the trigger's.
		if (other.gameObject.tag == "spawnPoint")
		{
			this.spawnPoint = this.transform.position;
			this.spawnRotation = this.transform.rotation;
		}
		if (other.gameObject.tag == "reSpawner")
		{
			this.Respawn();
		}
	}
	
	/// <summary>
	/// Speedo reads this value for its dial's top speed.
	/// </summary>
	public virtual float TellMaxSpeed()
	{
		return this.mySpecs.maxSpeed;
	}
	
	public virtual void Respawn()
	{
		this.transform.position = this.spawnPoint;
		// Only the linear velocity is zeroed; angular velocity is left as it is.
		this.transform.rigidbody.velocity = new Vector3(0, 0, 0);
		this.transform.rotation = this.spawnRotation;
	}
	
	public virtual void Main()
	{
	}
}
