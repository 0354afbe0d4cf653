/*
 * Shared fixtures for the test classes. HostTest resets the static Host before every test. It also
 * offers builders for scene objects, for the stock track window and car window, and for a car with
 * or without a driver. The builders create objects and set public fields, and each one returns the
 * component the tests work with.
 */
using System;
using System.Linq;
using UnityEngine;
using StandIn;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a reset host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs once before every test.
	/// </summary>
	protected HostTest() => Host.Reset();

	// A new scene object with the given components; returns the first.
	protected static T Make<T>(string name = "o", params Type[] more) where T : Component
	{
		var g = new GameObject(name);
		foreach (var t in more)
			g.AddComponent(t);
		// T is added after the extra types, so they are already on the object when it arrives.
		return (T)g.AddComponent(typeof(T));
	}

	protected static void Send(Component c, string message, object arg = null) => c.gameObject.SendMessage(message, arg);
	protected static void Click(Component c) => Send(c, "OnMouseDown");
	/// <summary>
	/// Sizes 1 to n make each texture distinct, and each is a separate object for Assert.Same.
	/// </summary>
	protected static Texture2D[] Imgs(int n) => Enumerable.Range(1, n).Select(i => new Texture2D(i, i)).ToArray();
	protected static Vector3 V(float x, float y = 0, float z = 0) => new Vector3(x, y, z);

	protected static imgWindowUIelement TrackWindow()
	{
		var w = Make<imgWindowUIelement>("trackWindow", typeof(Renderer));
		w.nameUI = Make<TextMesh>("trackName").gameObject;
		w.names = new[] { "canyon", "finland", "Norway" };
		// TrackPickerTests expects images from grp3 once track 2 is chosen.
		w.grp1 = Imgs(3); w.grp2 = Imgs(3); w.grp3 = Imgs(3);
		w.currentImages = new Texture2D[3];
		return w;
	}

	protected static carWindowUIelement CarWindow()
	{
		var w = Make<carWindowUIelement>("carWindow", typeof(Renderer));
		w.nameSpace = Make<TextMesh>("carName").gameObject;
		w.carImages = Imgs(3);
		w.carNames = new[] { "XUV", "Hatch", "Coupe" };
		return w;
	}

	// A player car as a level holds it: four tyres, dust, a rigidbody and a collider.
	protected static carCustomise Car(string name = "car")
	{
		var c = Make<carCustomise>(name, typeof(Rigidbody), typeof(BoxCollider));
		c.gameObject.tag = "Player";
		c.tyreColliders = Enumerable.Range(0, 4).Select(i => Make<WheelCollider>("tyre")).ToArray();
		foreach (var t in c.tyreColliders)
			t.transform.parent = c.transform;
		// Only the third tyre carries the dust renderer.
		c.dust = new[] { (ParticleRenderer)c.tyreColliders[2].gameObject.AddComponent(typeof(ParticleRenderer)) };
		c.whiteDust = new Material();
		c.brownDust = new Material();
		c.holdTime = 5;
		return c;
	}

	protected static PlayerCar_Script1 Driver()
	{
		var c = Car();
		c.gameObject.AddComponent(typeof(AudioSource));
		var d = (PlayerCar_Script1)c.gameObject.AddComponent(typeof(PlayerCar_Script1));
		d.FrontLeftWheel = c.tyreColliders[0]; d.FrontRightWheel = c.tyreColliders[1];
		d.BackLeftWheel = c.tyreColliders[2]; d.BackRightWheel = c.tyreColliders[3];
		d.comMod = -1;
		d.handBrakeSmoothing = 1;
		d.GearRatio = new[] { 4f, 2, 1 };
		d.mySpecs = new Specs { boostSpeed = 10, boostRPM = 300, drivingRPM = 200, maxSpeed = 40, lowSpeed = 10, medSpeed = 20, lowSpeedSteer = 30, medSpeedSteer = 20, highSpeedSteer = 10 };
		// The gear and speed readouts are separate scene objects, not children of the car.
		Make<GUIText>("GearVal");
		Make<GUIText>("SpeedVal");
		return d;
	}
}
