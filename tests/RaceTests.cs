/*
 * Exercises the race scripts by building a small scene with Make, advancing it with Host.Frame,
 * Host.Run for simulated seconds, Host.Press or Host.Hold for keys and Send for messages. Each
 * test then asserts on the UI text, wheel colliders, transforms, played sounds and Time.timeScale
 * the scripts leave. Times are shown as minutes, seconds and one tenths digit, so 83.05 seconds
 * reads "1 : 23 : 0". The order of steps matters in several tests: a scene is built, frames or
 * seconds are run, and only then are triggers sent or keys pressed.
 */
using System;
using System.Linq;
using UnityEngine;
using StandIn;
using Xunit;

public class RaceSetUpTests : HostTest
{
	[Theory]
	[InlineData(0, "canyon", "1 : 45 : 3", 0)]
	[InlineData(1, "Norway", "1 : 34 : 1", 5)]
	[InlineData(1, "finland", "1 : 23 : 6", 5)]
	public void ChosenCarSpawnsAtItsPointHeldAndClockStartsAt12s(int car, string level, string target, float x)
	{
		OrganiserScript o = null;
		// The scene is built in the callback registered for the level, and o is captured so the
		// test can read the organiser after Host.Load.
		Host.Level(level, () =>
		{
			// The manager's car field picks which carList entry is spawned, as the clone name
			// check below shows.
			Make<RaceManagerScript3>("RaceManager").car = car;
			o = Make<OrganiserScript>("Organiser");
			o.carList = new[] { Host.Asset(Car("XUV").gameObject), Host.Asset(Car("Hatch").gameObject) };
			o.ttbui = Make<GUIText>();
			o.timePassedUI = Make<GUIText>();
			// Spawn points are found by tag; the normal point sits at x 5 so the two cars'
			// positions can be told apart.
			new GameObject("xuv") { tag = "instPointXUV" };
			new GameObject("normal") { tag = "instPointNormal" }.transform.position = V(5);
		});
		Host.Load(level);
		Host.Frame();
		// One frame is enough for the time to beat to show, for example "1 : 45 : 3" for canyon.
		Assert.Equal(target, o.ttbui.text);
		Host.Run(0.6f);
		// At 0.6 s the car has spawned as a clone of the chosen prefab with its tyres held at mass
		// 10000, and by 5.6 s they are freed to mass 1.
		var spawned = GameObject.FindWithTag("Player");
		Assert.Equal(o.carList[car].name + "(Clone)", spawned.name);
		Assert.Equal(x, spawned.transform.position.x);
		var tyre = spawned.GetComponent<carCustomise>().tyreColliders[3];
		Assert.Equal(10000, tyre.mass);
		Host.Run(5);
		Assert.Equal(1, tyre.mass);
		// At 11.9 s the race has not started; the clock counts from 12 s, so at 75.45 s it reads
		// 63.45 s, shown as "1 : 3 : 4", and 0.1 s later "1 : 3 : 5".
		Host.Run(6.3f);
		Assert.False(o.raceStarted);
		Host.Run(63.55f);
		Assert.Equal("1 : 3 : 4", o.timePassedUI.text);
		Host.Run(0.1f);
		Assert.Equal("1 : 3 : 5", o.timePassedUI.text);
	}
}

public class CheckpointTests : HostTest
{
	[Fact]
	public void FirstEntryBeepsAndShowsTimeWithOneTenthsDigit()
	{
		var o = Make<OrganiserScript>();
		o.cp1ui = Make<GUIText>();
		o.cp2ui = Make<GUIText>();
		// Both checkpoints report to one organiser; only the first is given checkPointNumber 1,
		// and the second's time lands in cp2ui.
		var cps = new[] { Make<checkPointScript>("cp1", typeof(AudioSource)), Make<checkPointScript>("cp2", typeof(AudioSource)) };
		cps[0].checkPointNumber = 1;
		foreach (var cp in cps)
			cp.organiser = o.gameObject;
		// 83.05 s shows as "1 : 23 : 0" and 83.97 s as "1 : 23 : 9", so the tenths digit is cut
		// off, not rounded.
		o.timePassed = 83.05f;
		Send(cps[0], "OnTriggerEnter");
		o.timePassed = 83.97f;
		Send(cps[1], "OnTriggerEnter");
		// Entering the first checkpoint again changes neither its text nor the sound count: its
		// time stays 83.05 and only two clips play.
		Send(cps[0], "OnTriggerEnter");
		Assert.Equal("1 : 23 : 0", o.cp1ui.text);
		Assert.Equal("1 : 23 : 9", o.cp2ui.text);
		Assert.Equal(2, Host.Played.Count);
	}
}

public class FinishTests : HostTest
{
	[Theory]
	[InlineData(84, "You beat")]
	[InlineData(80, "You didn't")]
	public void HoldsCarSwapsHudForSummaryAndSlowsTime(float target, string verdict)
	{
		var o = Make<OrganiserScript>("Organiser");
		// A time of 83.05 s against a target of 84 is a win and against 80 a loss; the checkpoint
		// times 30.5 and 61.25 render as "0 : 30 : 5" and "1 : 1 : 2".
		o.timePassed = 83.05f; o.cp1time = 30.5f; o.cp2time = 61.25f; o.ttb = target;
		var f = Make<FinishLineScriptNew>();
		f.bg = f.tryHIgh = f.contHigh = Make<GUITexture>();
		f.retry = f.cont = f.header = Make<GUIText>();
		f.taken = Make<GUIText>(); f.c1 = Make<GUIText>(); f.c2 = Make<GUIText>(); f.ttb = Make<GUIText>();
		f.everyText = new[] { Make<GUIText>() };
		f.everyTexture = new[] { Make<GUITexture>() };
		f.speedometer = Make<Speedo>();
		f.speedometer.dialTex = f.speedometer.needleTex = new Texture2D(1, 1);
		var car = Car();
		Host.Frame();
		Assert.False(f.taken.enabled);
		// Crossing the line at once holds the tyres at mass 10000, hides the race HUD and
		// speedometer and shows the summary; its texts and the 0.1 time scale are checked after
		// 1.1 s.
		Send(f, "OnTriggerEnter", car.GetComponent<BoxCollider>());
		Assert.Equal(10000, car.tyreColliders[0].mass);
		Assert.False(f.everyText[0].enabled || f.everyTexture[0].enabled || f.speedometer.enabled);
		Assert.True(f.taken.enabled && f.bg.enabled);
		Host.Run(1.1f);
		Assert.Equal("TImE taKen - 1 : 23 : 0", f.taken.text);
		Assert.Equal("cHecKpoInt 1 - 0 : 30 : 5", f.c1.text);
		Assert.Equal("cHecKpoInt 2 - 1 : 1 : 2", f.c2.text);
		Assert.StartsWith(verdict, f.ttb.text);
		Assert.Equal(0.1f, Time.timeScale);
	}
}

public class PauseTests : HostTest
{
	[Fact]
	public void EscapePausesAndResumes()
	{
		var p = Make<PauseMenuScript>();
		p.texts = new[] { Make<GUIText>() };
		p.bg = Make<GUITexture>(); p.banner = Make<GUITexture>(); p.secondaryCam = Make<Camera>();
		p.speedometer = Make<Speedo>();
		p.speedometer.dialTex = p.speedometer.needleTex = new Texture2D(1, 1);
		Host.Frame();
		// Escape is pressed on one frame and the pause is checked two frames later; a second press
		// resumes within one frame.
		Host.Press("escape");
		Host.Frame();
		Host.Frame();
		// Pausing sets time scale 0, shows the menu texts and background and hides the banner,
		// speedometer and secondary camera, and resuming reverses each of these.
		Assert.Equal(0, Time.timeScale);
		Assert.True(p.texts[0].enabled && p.bg.enabled);
		Assert.False(p.banner.enabled || p.speedometer.enabled || p.secondaryCam.enabled);
		Host.Press("escape");
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(p.texts[0].enabled || p.bg.enabled);
		Assert.True(p.banner.enabled && p.speedometer.enabled && p.secondaryCam.enabled);
	}

	[Fact]
	public void RestartReloadsLevelAndRetireLoadsMenuWithoutManager()
	{
		// Both levels are registered before loading because restart reloads finland and retire
		// loads menu.
		Host.Level("menu", () => { });
		Host.Level("finland", () =>
		{
			Make<PauseElementScript>("restart").restart = true;
			Make<PauseElementScript>("retire").retire = true;
		});
		Host.Load("finland");
		// The manager is made after the load; it outlives the restart but is gone after retiring.
		var manager = Make<RaceManagerScript3>("RaceManager");
		var restart = GameObject.Find("restart");
		Host.Frame();
		// Time is frozen as if paused, so the check for 1 shows that restart resets the time
		// scale.
		Time.timeScale = 0;
		restart.SendMessage("OnMouseDown");
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		// The old restart object is destroyed by the reload, while the level callback builds a new
		// one with the same name.
		Assert.False(restart);
		Assert.NotNull(GameObject.Find("restart"));
		Assert.True(manager);
		GameObject.Find("retire").SendMessage("OnMouseDown");
		Host.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(manager);
	}
}

public class DrivingTests : HostTest
{
	/// <summary>
	/// Sets forward speed and front wheel rpm, feeds the throttle axis, then runs one frame so the
	/// readouts and wheels reflect them.
	/// </summary>
	static void Drive(PlayerCar_Script1 d, float speed, float rpm, float throttle)
	{
		d.rigidbody.velocity = V(0, 0, speed);
		d.FrontLeftWheel.rpm = d.FrontRightWheel.rpm = rpm;
		Host.Axis("Vertical", throttle);
		Host.Frame();
	}

	[Fact]
	public void ReadoutsTorqueGearsPitchAndBraking()
	{
		var d = Driver();
		// Speed is shown as three digits, so 7 reads "007"; at rpm 400 the gear is 1, front torque
		// 75 and pitch 1600/3000 + 0.8, about 1.333.
		Drive(d, 7, 400, 1);
		Assert.Equal("007", GameObject.Find("SpeedVal").guiText.text);
		Assert.Equal("1", GameObject.Find("GearVal").guiText.text);
		Assert.Equal(75, d.FrontLeftWheel.motorTorque);
		Assert.Equal(1600f / 3000 + 0.8f, d.audio.pitch, 4);
		// At rpm 1000 the gear is 2, torque 100 and pitch 2; at rpm 2000 and speed 120 the gear is
		// 3.
		Drive(d, 42, 1000, 1);
		Assert.Equal("042", GameObject.Find("SpeedVal").guiText.text);
		Assert.Equal("2", GameObject.Find("GearVal").guiText.text);
		Assert.Equal(100, d.FrontRightWheel.motorTorque);
		Assert.Equal(2, d.audio.pitch);
		Drive(d, 120, 2000, 1);
		Assert.Equal("120", GameObject.Find("SpeedVal").guiText.text);
		Assert.Equal("3", GameObject.Find("GearVal").guiText.text);
		// Reverse throttle at low speed shows gear "r" and brakes with torque 160.
		Drive(d, 5, 300, -1);
		Assert.Equal("r", GameObject.Find("GearVal").guiText.text);
		Assert.Equal(160, d.FrontLeftWheel.brakeTorque);
	}

	[Fact]
	public void HandbrakeFrictionAndSteeringBySpeedBand()
	{
		var d = Driver();
		// Steering is held full right throughout, and only the handbrake and the speed change.
		Host.Axis("Horizontal", 1);
		Host.Hold("space");
		// With the handbrake at speed 5, forward grip drops to 0.05, rear side grip to 0.007 and
		// steering reaches 30 degrees.
		Drive(d, 5, 0, 0);
		Assert.Equal(0.05f, d.FrontLeftWheel.forwardFriction.stiffness);
		Assert.Equal(0.007f, d.BackRightWheel.sidewaysFriction.stiffness);
		Assert.Equal(30, d.FrontRightWheel.steerAngle);
		Host.Release("space");
		// Released at speed 15, the grips are 0.1 and 0.0135 and steering narrows to 20, then to
		// 10 at speed 25.
		Drive(d, 15, 0, 0);
		Assert.Equal(0.1f, d.FrontRightWheel.forwardFriction.stiffness);
		Assert.Equal(0.0135f, d.BackLeftWheel.sidewaysFriction.stiffness);
		Assert.Equal(20, d.FrontLeftWheel.steerAngle);
		Drive(d, 25, 0, 0);
		Assert.Equal(10, d.FrontLeftWheel.steerAngle);
	}

	[Fact]
	public void RespawnsAtLastSpawnPointNotTwiceWithin3s()
	{
		var d = Driver();
		var spawn = Make<BoxCollider>("checkpoint");
		spawn.gameObject.tag = "spawnPoint";
		var killer = Make<BoxCollider>("fall");
		killer.gameObject.tag = "reSpawner";
		Host.Frame();
		d.transform.position = V(10);
		// Entering a spawnPoint trigger at x 10 records that position for respawning.
		Send(d, "OnTriggerEnter", spawn);
		d.transform.position = V(50);
		// Pressing r within the first 3 s has no effect, so the car stays at x 50.
		Host.Press("r");
		Host.Frame();
		Assert.Equal(50, d.transform.position.x);
		// After 3 s, r returns the car to x 10 and zeroes its velocity of 9; a second press
		// straight after is ignored, leaving it at 60.
		Host.Run(3);
		d.rigidbody.velocity = V(0, 0, 9);
		Host.Press("r");
		Host.Frame();
		Assert.Equal(10, d.transform.position.x);
		Assert.Equal(0, d.rigidbody.velocity.magnitude);
		d.transform.position = V(60);
		Host.Press("r");
		Host.Frame();
		Assert.Equal(60, d.transform.position.x);
		// A reSpawner trigger moves the car back at once, even inside the wait that blocked the
		// key.
		Send(d, "OnTriggerEnter", killer);
		Assert.Equal(10, d.transform.position.x);
	}
}

public class SpeedoTests : HostTest
{
	[Fact]
	public void FindsPlayerAndTurnsNeedleBySpeedOfTopSpeed()
	{
		var car = Driver();
		var s = Make<Speedo>();
		s.dialTex = new Texture2D(100, 100);
		s.needleTex = new Texture2D(40, 4);
		// With velocity 10 and topSpeedAngle 180 the needle turns 45 degrees, a quarter of the
		// sweep, read back from its draw matrix as atan2(m10, m00).
		s.topSpeedAngle = 180;
		car.rigidbody.velocity = V(0, 0, 10);
		Host.Run(1.1f);
		Assert.Same(car.rigidbody, s.car);
		// The dial and needle are the last two draws, in that order; the dial sits at (200, 120)
		// unrotated, with m00 of 1.
		var dial = Host.Drawn[^2];
		var needle = Host.Drawn[^1];
		Assert.Equal((200, 120, s.dialTex), (dial.rect.x, dial.rect.y, dial.texture));
		Assert.Equal(45, MathF.Atan2(needle.matrix.m10, needle.matrix.m00) * 180 / MathF.PI, 3);
		Assert.Equal(1, dial.matrix.m00);
	}
}

public class WaySignTests : HostTest
{
	[Fact]
	public void EntryShowsSignForASecondThenItShrinksAwayAndOthersWait()
	{
		var view = Make<wayViewScript>("wayView", typeof(GUITexture));
		var signs = Imgs(4);
		(view.leftTex, view.rightTex, view.strtTex, view.slowTex) = (signs[0], signs[1], signs[2], signs[3]);
		view.guiTexture.pixelInset = new Rect(0, 0, 128, 128);
		var right = Make<wayTeller>();
		// wayDir 2 selects the right sign and 4 the slow sign.
		right.wayDir = 2;
		var slow = Make<wayTeller>();
		slow.wayDir = 4;
		var car = Make<BoxCollider>("car");
		car.gameObject.tag = "Player";
		Host.Run(2.1f);
		Send(right, "OnTriggerEnter", car);
		// While the right sign shows, the slow trigger is ignored.
		Send(slow, "OnTriggerEnter", car);
		Assert.Same(view.rightTex, view.guiTexture.texture);
		// After 1.1 s the sign is shrinking, with a width between 5 and 127 of 128; 0.4 s later
		// the texture is cleared and the inset is back to 128 high.
		Host.Run(1.1f);
		Assert.InRange(view.guiTexture.pixelInset.width, 5, 127);
		Send(slow, "OnTriggerEnter", car);
		Assert.Same(view.rightTex, view.guiTexture.texture);
		Host.Run(0.4f);
		Assert.Null(view.guiTexture.texture);
		Assert.Equal(128, view.guiTexture.pixelInset.height);
		// An untagged collider named "XUV(Clone)" also counts as the player and shows the slow
		// sign.
		Send(slow, "OnTriggerEnter", Make<BoxCollider>("XUV(Clone)"));
		Assert.Same(view.slowTex, view.guiTexture.texture);
	}
}

public class FallRecallTests : HostTest
{
	[Fact]
	public void SamplesPoseOnceMovedFarAndRecallUsesOlderSample()
	{
		var car = Make<respawner>("car", typeof(Rigidbody), typeof(BoxCollider));
		car.gameObject.tag = "Player";
		car.spawnPts = new[] { new GameObject("new").transform, new GameObject("old").transform };
		// A sample is taken once the car has moved at least 5; after the moves to 3, 10 and 20,
		// one second apart, slot 0 holds 20 and slot 1 the older 10.
		car.minDisForUpdate = 5;
		var fall = Make<recaller>();
		foreach (var x in new[] { 3f, 10, 20 })
		{
			car.transform.position = V(x);
			Host.Run(1);
		}
		Assert.Equal((20f, 10f), (car.spawnPts[0].position.x, car.spawnPts[1].position.x));
		car.transform.position = V(20, -50);
		car.rigidbody.velocity = V(0, -9);
		// Falling into the recaller puts the car at the older sample, x 10, and stops it.
		Send(fall, "OnTriggerEnter", car.GetComponent<BoxCollider>());
		Assert.Equal(V(10), car.transform.position);
		Assert.Equal(0, car.rigidbody.velocity.magnitude);
	}
}

public class SlowMotionTests : HostTest
{
	[Fact]
	public void PlayerEntryMovesCameraAndSlowsTimeForThreeScaledSeconds()
	{
		var car = Make<slowMoCar>("car", typeof(BoxCollider));
		car.gameObject.tag = "Player";
		for (var i = 0; i < 3; i++)
			new GameObject("child").transform.parent = car.transform;
		// The camera that gets moved is the car's third child, at index 2.
		var cam = car.transform.GetChild(2);
		var s = Make<slowmoScript>();
		s.camPoint = new GameObject("point").transform;
		s.camPoint.position = V(5, 5);
		Host.Frame();
		Send(s, "OnTriggerEnter", car.GetComponent<BoxCollider>());
		// Entry sets time scale 0.3 and moves the camera under camPoint, at its position (5, 5).
		Assert.Equal(0.3f, Time.timeScale);
		Assert.Same(s.camPoint, cam.parent);
		Assert.Equal(V(5, 5), cam.position);
		// The slow motion lasts 10 run seconds, which is 3 seconds at scale 0.3: the scale is
		// still 0.3 at 9.9 s and back to 1 at 10.1 s.
		Host.Run(9.9f);
		Assert.Equal(0.3f, Time.timeScale);
		Host.Run(0.2f);
		Assert.Equal(1, Time.timeScale);
		// A second trigger moves the same camera.
		s.camPoint = new GameObject("point2").transform;
		Send(s, "OnTriggerEnter", car.GetComponent<BoxCollider>());
		Assert.Same(s.camPoint, cam.parent);
	}
}

public class TrainProgressTests : HostTest
{
	[Fact]
	public void EngineSeedsCoachesAndCarShowsShareAndBarGrows()
	{
		// The coaches sit under a TRAIN parent and are chained from the engine through next.
		var train = new GameObject("TRAIN");
		var e = Make<engine>("engine");
		var coaches = new[] { Make<coach>("c1"), Make<coach>("c2") };
		coaches[0].transform.position = V(0, 0, 1000);
		coaches[1].transform.position = V(0, 0, 3000);
		(e.next, coaches[0].next) = (coaches[0].transform, coaches[1].transform);
		foreach (var node in new Component[] { e, coaches[0], coaches[1] })
			node.transform.parent = train.transform;
		var ui = Make<GUIText>("TrainVal");
		var car = Make<nodeSearch>("car");
		car.gameObject.tag = "Player";
		car.transform.position = V(0, 0, 2900);
		var bar = Make<distanceUIshow>("bar", typeof(GUITexture));
		// After 3.1 s the second coach's dist is 834 and the car at z 2900 has 861.8 left; 861.8
		// of 4384 is about 19.7 percent, shown as "20 % ", and the bar is about 401.7 of 500 wide.
		Host.Run(3.1f);
		Assert.Equal(834, coaches[1].dist, 1);
		Assert.Equal(861.8f, car.distleft, 1);
		Assert.Equal("20 % ", ui.text);
		var width = bar.guiTexture.pixelInset.width;
		Assert.Equal(500 * (4384 - 861.8f) / 4384, width, 1);
		// Moving the car to z 3050 lowers the share to 19 and widens the bar.
		car.transform.position = V(0, 0, 3050);
		Host.Run(2);
		Assert.Equal("19 % ", ui.text);
		Assert.True(bar.guiTexture.pixelInset.width > width);
	}
}

public class CountdownLightsTests : HostTest
{
	[Fact]
	public void FramesFlipFrom9sAndTheLastFreesTyresAndStartsClock()
	{
		var car = Car();
		var clock = Make<timeKeeperScript>();
		clock.minShow = clock.secShow = Make<GUIText>();
		var d = Make<dynamicUVflip>("lights", typeof(MeshFilter));
		var mesh = d.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[4] };
		d.rects = new[] { new Rect(0, 0, 0.5f, 0.5f), new Rect(0.5f, 0, 0.5f, 0.5f) };
		d.noOfCalls = 2; d.timeDiff = 1; d.timeKeeper = clock.gameObject;
		d.childCam = Make<Camera>("cam");
		// The tyres are held with no time limit, so only the lights can free them.
		Send(car, "HoldForever");
		Host.Frame();
		// After one frame uv[3] is (0, 0.5) and the child camera is off; it turns on by 8 s.
		Assert.Equal(new Vector2(0, 0.5f), mesh.uv[3]);
		Assert.False(d.childCam.enabled);
		Host.Run(8);
		Assert.True(d.childCam.enabled);
		// At 9.1 s the first rect's corner (0, 0) shows while the clock is still stopped; at 10.1
		// s the second rect's (0.5, 0) shows, the clock runs and the tyres are at mass 1.
		Host.Run(1.1f);
		Assert.Equal(new Vector2(0, 0), mesh.uv[3]);
		Assert.False(clock.keepCount);
		Host.Run(1);
		Assert.Equal(new Vector2(0.5f, 0), mesh.uv[3]);
		Assert.True(clock.keepCount);
		Assert.Equal(1, car.tyreColliders[0].mass);
		// After both calls the child camera is destroyed, so Unity's null check on it is false.
		Host.Run(3);
		Assert.Equal(2, d.callsMade);
		Assert.False(d.childCam);
	}
}

public class CarSetUpTests : HostTest
{
	[Theory]
	[InlineData("Norway", true)]
	[InlineData("canyon", false)]
	public void DustByLevelAndTyreMassesHeldAndFreed(string level, bool white)
	{
		carCustomise c = null;
		// The car is built in the level callback so its dust matches the level: white in Norway,
		// brown in canyon.
		Host.Level(level, () => c = Car());
		Host.Load(level);
		Host.Frame();
		Assert.Same(white ? c.whiteDust : c.brownDust, c.dust[0].material);
		// HoldForever and FreeTyres set every tyre to mass 10000 or 1 at once, while HoldTyres
		// holds for 5 s: still held at 4.9 s and freed by 5.1 s.
		Send(c, "HoldForever");
		Assert.All(c.tyreColliders, t => Assert.Equal(10000, t.mass));
		Send(c, "FreeTyres");
		Assert.All(c.tyreColliders, t => Assert.Equal(1, t.mass));
		Send(c, "HoldTyres");
		Host.Run(4.9f);
		Assert.Equal(10000, c.tyreColliders[1].mass);
		Host.Run(0.2f);
		Assert.Equal(1, c.tyreColliders[1].mass);
	}
}

public class DriftSoundTests : HostTest
{
	[Fact]
	public void LoopingClipHeardAtRpmOnlyWhileSlippingSideways()
	{
		var w = Make<WheelColliderScript>("wheel", typeof(WheelCollider), typeof(AudioSource));
		// The drift clip starts on the first frame with the wheel at rpm 50, looped at volume 0.
		w.driftSound = new AudioClip();
		w.driftingSlip = 0.3f;
		var wheel = w.GetComponent<WheelCollider>();
		wheel.rpm = 50;
		Host.Frame();
		Assert.Equal((w.audio, w.driftSound), Host.Played.Single());
		Assert.True(w.audio.loop);
		Assert.Equal(0, w.audio.volume);
		// A sideways slip of −0.5, beyond the 0.3 threshold, raises the volume to 0.5.
		Host.Slips[wheel] = -0.5f;
		Host.Frame();
		Assert.Equal(0.5f, w.audio.volume);
	}
}

public class SimpleCarTests : HostTest
{
	[Fact]
	public void WDrivesGroundedRearWheelsAndSBrakesThem()
	{
		var c = Make<carControllScript>("car", typeof(Rigidbody));
		c.externalCentreOfMass = new GameObject("com").transform;
		// centerOfMass is local, so the external point (10, −1) minus the car at (10, 0) gives (0,
		// −1).
		c.transform.position = V(10);
		c.externalCentreOfMass.position = V(10, -1);
		c.FR = c.FL = Make<WheelCollider>();
		c.BL = Make<WheelCollider>();
		c.BR = Make<WheelCollider>();
		// Only the grounded rear wheels are driven, and the two front wheel fields share one
		// collider.
		c.BL.isGrounded = c.BR.isGrounded = true;
		c.accTorque = 100; c.decTorque = 50;
		Host.Hold("w");
		Host.Frame();
		Assert.Equal((100f, 100f), (c.BL.motorTorque, c.BR.motorTorque));
		Assert.Equal(V(0, -1), c.rigidbody.centerOfMass);
		Host.Release("w");
		// S sets motor torque to 0 and brakes both rear wheels with decTorque 50, and releasing it
		// clears the brake.
		Host.Hold("s");
		Host.Frame();
		Assert.Equal((0f, 50f, 50f), (c.BL.motorTorque, c.BL.brakeTorque, c.BR.brakeTorque));
		Host.Release("s");
		Host.Frame();
		Assert.Equal(0, c.BR.brakeTorque);
	}
}

public class RankerTests : HostTest
{
	[Fact]
	public void RankerReadsCandidatesDistanceLeftEveryHalfSecond()
	{
		// A TRAIN with one node and a TrainVal text are present for the candidates' nodeSearch
		// scripts.
		new GameObject("node").transform.parent = new GameObject("TRAIN").transform;
		Make<GUIText>("TrainVal");
		var a = Make<nodeSearch>("a");
		var b = Make<nodeSearch>("b");
		var c = Make<nodeSearch>("c");
		a.gameObject.tag = b.gameObject.tag = c.gameObject.tag = "candidate";
		(a.distleft, b.distleft, c.distleft) = (300, 400, 100);
		var r = Make<ranker>();
		r.sortedCandDist = new float[3];
		// After 1.1 s the distances left are sorted ascending, and the change to 50 is picked up
		// within the next 0.5 s.
		Host.Run(1.1f);
		Assert.Equal(new[] { 100f, 300f, 400f }, r.sortedCandDist);
		a.distleft = 50;
		Host.Run(0.5f);
		Assert.Equal(new[] { 50f, 100f, 400f }, r.sortedCandDist);
	}

	[Fact]
	public void Ranker2PlacesAnUpdatedDistanceOnceInOrder()
	{
		var r = Make<ranker2>();
		// Four slots for three candidates leave the last name null with distance 0.
		r.candidateNames = new string[4];
		r.candidateDist = new float[4];
		Host.Frame();
		foreach (var name in new[] { "a", "b", "c" })
			Send(r, "RegisterCandidates", name);
		// Updating b twice keeps a single entry, moved to the front at 4 ahead of the two at
		// 100000.
		r.UpdateCandidates("b", 5);
		r.UpdateCandidates("b", 4);
		Assert.Equal(new[] { "b", "a", "c", null }, r.candidateNames);
		Assert.Equal(new[] { 4f, 100000, 100000, 0 }, r.candidateDist);
	}
}
