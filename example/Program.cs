// The start: plays the engine's part for the scripts in src/ through the stand-in host. It builds
// each level in code (the engine's scene files are not written), then drives frames and input as a
// player would, and prints what the scripts show.
using System;
using UnityEngine;
using StandIn;

/// <summary>
/// Registers five levels with the host in build order (splash, menu, then three tracks that share
/// one race builder), builds each in code, and then plays them through. It feeds stream bytes until
/// the splash level hands over, clicks the menu's arrows, values and start button, and drives the
/// loaded track with a hand-made physics step. The two cars are built first and taken out of the
/// scene as prefabs, so level loads do not remove them and the race can clone one. Every click or
/// key needs a following Host.Frame before the scripts react, and a level load takes effect only at
/// the end of a frame or inside Host.Load.
/// </summary>
static class Program
{
	/// <summary>
	/// AddComponent returns a plain Component, so the cast gives the typed script; Make first
	/// creates the object, which the GameObject constructor puts into the host scene.
	/// </summary>
	static T Add<T>(GameObject g) where T : Component => (T)g.AddComponent(typeof(T));
	static T Make<T>(string name) where T : Component => Add<T>(new GameObject(name));
	/// <summary>
	/// The size is fixed and only the name differs, so printed choices can be told apart by it.
	/// </summary>
	static Texture2D Img(string name) => new Texture2D(256, 128) { name = name };

	/// <summary>
	/// The car, its wheels and all its components are prefab data: Host.Asset takes them out of the
	/// scene, so none of their scripts run until the race clones the car.
	/// </summary>
	static GameObject Car(string name, float boostRPM)
	{
		var car = new GameObject(name) { tag = "Player" };
		var wheels = new WheelCollider[4];
		for (var i = 0; i < 4; i++)
		{
			wheels[i] = Make<WheelCollider>("wheel" + i);
			// Parenting also puts the wheel in the car's children list, which Host.Asset and the
			// clone walk, so the wheels leave the scene and are copied with the car.
			wheels[i].transform.parent = car.transform;
			// Nothing here computes grounding, so the wheels stay grounded for GetGroundHit.
			wheels[i].isGrounded = true;
		}
		Add<Rigidbody>(car);
		Add<BoxCollider>(car);
		Add<AudioSource>(car);
		var custom = Add<carCustomise>(car);
		custom.tyreColliders = wheels;
		// Indices 2 and 3 are the back wheels, as the assignment below shows.
		custom.dust = new[] { Add<ParticleRenderer>(wheels[2].gameObject), Add<ParticleRenderer>(wheels[3].gameObject) };
		custom.whiteDust = new Material { name = "white dust" };
		custom.brownDust = new Material { name = "brown dust" };
		custom.holdTime = 11.5f;
		var drive = Add<PlayerCar_Script1>(car);
		// Index order 0 to 3 is front-left, front-right, back-left, back-right; the physics loop
		// in Main reads only the two front wheels.
		drive.FrontLeftWheel = wheels[0]; drive.FrontRightWheel = wheels[1]; drive.BackLeftWheel = wheels[2]; drive.BackRightWheel = wheels[3];
		drive.comMod = -0.4f;
		drive.handBrakeSmoothing = 0.5f;
		drive.GearRatio = new[] { 4f, 2.6f, 1.8f, 1.3f, 1f };
		// drivingRPM is 60% of boostRPM: 420 gives 252 for the XUV and 380 gives 228 for the
		// Hatchback.
		drive.mySpecs = new Specs { boostSpeed = 15, boostRPM = boostRPM, drivingRPM = boostRPM * 0.6f, maxSpeed = 45, lowSpeed = 10, medSpeed = 25, lowSpeedSteer = 30, medSpeedSteer = 15, highSpeedSteer = 8 };
		return Host.Asset(car);
	}

	static void Menu()
	{
		Make<RaceManagerScript3>("RaceManager");
		var track = Make<imgWindowUIelement>("trackWindow");
		Add<Renderer>(track.gameObject);
		track.nameUI = Make<TextMesh>("trackName").gameObject;
		track.names = new[] { "canyon", "finland", "Norway" };
		track.grp1 = new[] { Img("canyon 1"), Img("canyon 2"), Img("canyon 3") };
		track.grp2 = new[] { Img("finland 1"), Img("finland 2"), Img("finland 3") };
		track.grp3 = new[] { Img("Norway 1"), Img("Norway 2"), Img("Norway 3") };
		track.currentImages = new Texture2D[3];
		var car = Make<carWindowUIelement>("carWindow");
		Add<Renderer>(car.gameObject);
		car.nameSpace = Make<TextMesh>("carName").gameObject;
		car.carNames = new[] { "XUV", "Hatchback", "Coupe" };
		car.carImages = new[] { Img("XUV"), Img("Hatchback"), Img("Coupe") };
		// Two windows times two directions give four arrows, named like "trackWindowNext" and
		// "carWindowPrevious"; Main finds the Next ones by these names.
		foreach (var window in new Component[] { track, car })
			foreach (var dir in new[] { 1, -1 })
			{
				var arrow = Make<imgTogglerUIelement>(window.gameObject.name + (dir == 1 ? "Next" : "Previous"));
				Add<AudioSource>(arrow.gameObject);
				arrow.dir = dir;
				arrow.window = window.transform;
				arrow.sfx = new AudioClip { name = "click" };
			}
		var audio = Make<NumericValueUI>("audioValue");
		Add<TextMesh>(audio.gameObject);
		Add<BoxCollider>(audio.gameObject);
		audio.maxVal = 5;
		audio.val = 3;
		var video = Make<StringValueUI>("videoValue");
		Add<TextMesh>(video.gameObject);
		video.str = new[] { "low", "med", "high" };
		Make<SmoothFollow>("Main Camera");
		Make<childUIelement>("start").starter = true;
	}

	static void Race(GameObject[] cars)
	{
		// Some texts below, such as GearVal and SpeedVal, are made only so that GameObject.Find
		// can locate them by name.
		GUIText Text(string name) => Make<GUIText>(name);
		var organiser = Make<OrganiserScript>("Organiser");
		organiser.carList = cars;
		organiser.timePassedUI = Text("clock");
		organiser.cp1ui = Text("cp1");
		organiser.cp2ui = Text("cp2");
		organiser.ttbui = Text("target");
		organiser.ttb = 83.6f;
		// The two spawn points differ by their tags and sit at the origin and at x = 5.
		new GameObject("xuvPoint") { tag = "instPointXUV" };
		new GameObject("normalPoint") { tag = "instPointNormal" }.transform.position = new Vector3(5, 0, 0);
		Text("GearVal");
		Text("SpeedVal");
		var speedo = Make<Speedo>("Speedo");
		speedo.dialTex = new Texture2D(200, 200);
		speedo.needleTex = new Texture2D(90, 8);
		speedo.stopAngle = -120;
		speedo.topSpeedAngle = 120;
		// Builds checkpoint1 and checkpoint2, the names Main looks up when it fires their
		// triggers.
		for (var n = 1; n <= 2; n++)
		{
			var cp = Make<checkPointScript>("checkpoint" + n);
			Add<AudioSource>(cp.gameObject);
			cp.checkPointNumber = n;
			cp.organiser = organiser.gameObject;
			cp.checkBeep = new AudioClip { name = "beep" };
		}
		var finish = Make<FinishLineScriptNew>("finish");
		finish.bg = Make<GUITexture>("summaryBack"); finish.tryHIgh = Make<GUITexture>("retryLit"); finish.contHigh = Make<GUITexture>("continueLit");
		finish.retry = Text("retry"); finish.cont = Text("continue"); finish.header = Text("header");
		finish.taken = Text("taken"); finish.c1 = Text("c1"); finish.c2 = Text("c2"); finish.ttb = Text("beaten");
		finish.everyText = new[] { organiser.timePassedUI, organiser.cp1ui, organiser.cp2ui, organiser.ttbui };
		finish.everyTexture = new GUITexture[0];
		finish.speedometer = speedo;
		var pause = Make<PauseMenuScript>("pauseMenu");
		pause.texts = new[] { Text("resume"), Text("restart"), Text("retire") };
		pause.bg = Make<GUITexture>("pauseBack");
		pause.banner = Make<GUITexture>("banner");
		pause.speedometer = speedo;
		pause.secondaryCam = Make<Camera>("rearCamera");
	}

	static void Main()
	{
		// Built before any level, so the menu and every track see the same two prefabs.
		var cars = new[] { Car("XUV", 420), Car("Hatchback", 380) };
		Host.Level("splash", () =>
		{
			var splash = Make<Splash>("splash");
			splash.loadBar = Make<GUITexture>("bar");
			splash.loadText = Make<GUIText>("barText");
			splash.logo = Make<GUITexture>("logo");
			splash.banner = Make<GUITexture>("banner");
		});
		Host.Level("menu", Menu);
		foreach (var track in new[] { "canyon", "finland", "Norway" })
			Host.Level(track, () => Race(cars));

		Console.WriteLine("== splash");
		// Runs the splash builder at once rather than at the end of a frame.
		Host.Load("splash");
		// Found once; after the level changes the destroyed text tests false, which the loop
		// condition checks.
		var text = GameObject.Find("barText").guiText;
		string shown = null;
		while (Application.loadedLevelName == "splash")
		{
			// Rises by 75000 per frame up to 18104000, so the cap is reached after 242 frames
			// (18104000 / 75000 is about 241.4).
			Application.streamedBytes = Math.Min(18104000, Application.streamedBytes + 75000);
			Host.Frame();
			// Prints at most every 25th frame and only on a change; at the default 0.02 s step,
			// frame 25 is at 0.5 s.
			if (Host.Frames % 25 == 0 && text && text.text != shown)
				Console.WriteLine((shown = text.text) + "   at " + Time.time.ToString("0.0") + " s");
		}

		Console.WriteLine("== " + Application.loadedLevelName);
		// One frame lets the menu scripts run Awake, Main and Start before the first click.
		Host.Frame();
		foreach (var click in new[] { "trackWindowNext", "carWindowNext", "audioValue", "videoValue" })
		{
			// SendMessage calls OnMouseDown on every script of the object; the frame after each
			// click lets the effect settle.
			GameObject.Find(click).SendMessage("OnMouseDown");
			Host.Frame();
		}
		Console.WriteLine("track: " + GameObject.Find("trackName").GetComponent<TextMesh>().text + ", car: " + GameObject.Find("carName").GetComponent<TextMesh>().text
			+ ", volume: " + AudioListener.volume + ", quality level: " + QualitySettings.GetQualityLevel());
		GameObject.Find("start").SendMessage("OnMouseDown");
		// 2.1 s at 0.02 s per frame is 105 frames, long enough for the start click's level load to
		// happen at a frame end.
		Host.Run(2.1f);

		Console.WriteLine("== " + Application.loadedLevelName + ": target " + GameObject.Find("target").guiText.text);
		Host.Run(13);
		// Instantiate names each copy with "(Clone)" appended.
		var player = GameObject.Find("Hatchback(Clone)");
		var body = player.rigidbody;
		var drive = player.GetComponent<PlayerCar_Script1>();
		Console.WriteLine("car: " + player.name + " at " + player.transform.position + ", clock " + GameObject.Find("clock").guiText.text);
		// The axis stays at 1 for the whole drive; nothing resets it.
		Host.Axis("Vertical", 1);
		// 2000 frames at 0.02 s are 40 s of game time, less while the time scale is 0.
		for (var frame = 1; frame <= 50 * 40; frame++)
		{
			// The physics: the front wheels' torque pushes the car against its drag, unless a
			// heavy tyre holds it; the wheels turn with the speed.
			var wheels = new[] { drive.FrontLeftWheel, drive.FrontRightWheel };
			// Wheel mass defaults to 1, so torques of 100 on each front wheel give 200 / 2 / 20 =
			// 5. With drag d the speed then settles where push equals d times speed, here at 5 /
			// d. A zero delta time while paused leaves the speed unchanged.
			var push = (wheels[0].motorTorque + wheels[1].motorTorque) / (wheels[0].mass + wheels[1].mass) / 20;
			body.velocity = new Vector3(0, 0, Math.Max(0, body.velocity.z + (push - body.drag * body.velocity.z) * Time.deltaTime));
			foreach (var w in wheels)
				w.rpm = body.velocity.z * 27.3f;
			// Press holds the key for one frame only, so these are two separate presses 20 frames
			// apart.
			if (frame == 500 || frame == 520)
				Host.Press("escape");
			// Integer division maps frame 800 to checkpoint1 and frame 1400 to checkpoint2.
			if (frame == 800 || frame == 1400)
				GameObject.Find("checkpoint" + (frame / 600)).SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
			if (frame == 1900)
				GameObject.Find("finish").SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
			Host.Frame();
			// Prints every 100 frames, 20 lines in all, and marks frames where the time scale is
			// 0.
			if (frame % 100 == 0)
				Console.WriteLine("speed " + GameObject.Find("SpeedVal").guiText.text + "  gear " + GameObject.Find("GearVal").guiText.text
					+ "  clock " + GameObject.Find("clock").guiText.text + "  cp1 " + GameObject.Find("cp1").guiText.text + "  cp2 " + GameObject.Find("cp2").guiText.text
					+ (Time.timeScale == 0 ? "  (paused)" : ""));
		}
		Console.WriteLine("== finish");
		foreach (var line in new[] { "taken", "c1", "c2", "beaten" })
			Console.WriteLine(GameObject.Find(line).guiText.text);
		Console.WriteLine("time scale " + Time.timeScale);
	}
}
