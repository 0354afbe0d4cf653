/*
 * Scenario tests for the race clock and finish line, the pause menu, the track carousel, managers
 * kept across loads, the tyre toggle, sliding panels, back buttons and the menu bar. Each test
 * builds scene objects with the HostTest helpers and wires their public fields. It then drives
 * them by sending messages such as OnMouseDown or OnTriggerEnter and by advancing simulated time
 * with Host.Run or Host.Frame. Assertions read the scripts' fields, GUI text, Time.timeScale,
 * Application.loadedLevelName and the sounds Host recorded. Levels are registered with Host.Level
 * as builder callbacks, and the managers test expects a reload of menuMain to run its builder
 * again.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using StandIn;
using Xunit;

public class EarlierRaceTests : HostTest
{
	/// <summary>
	/// Times are seconds of simulated play: 3.6 s of driving before keepCount is set, then 62.5 s,
	/// which is shown as "1 : 2" (one minute, two seconds), then 2.1 s more, so the finish at 64.6
	/// s reads "1 : 4".
	/// </summary>
	[Fact]
	public void ClockCheckpointsAverageSpeedAndFinishSummary()
	{
		var car = Car();
		var tk = Make<timeKeeperScript>();
		tk.cpTag = Make<GUIText>(); tk.cpTime = Make<GUIText>(); tk.cp1 = Make<GUIText>(); tk.timePassedTag = Make<GUIText>();
		// Only the texts whose contents are checked get their own GUIText; all the others share
		// one object.
		tk.cp2 = tk.status = tk.avgSpeedTag = tk.retry = tk.retire = tk.minShow = tk.secShow = Make<GUIText>();
		var pz = Make<pauser>();
		pz.restart = pz.retire = Make<GUIText>();
		var fin = Make<finishLineScript>();
		(fin.timeKeeper, fin.pauseAgent) = (tk.gameObject, pz.gameObject);
		car.rigidbody.velocity = V(10);
		Host.Run(2.6f);
		car.rigidbody.velocity = V(40);
		Host.Run(1);
		// 25 is halfway between the two speeds, 10 and 40, while weighting them by 2.6 s and 1 s
		// would give about 18.3; the assertion holds the halfway value.
		Assert.Equal(25, tk.avgSpeed);
		// Nothing is counted before keepCount is set, so the 3.6 s already run leave timePassed at
		// 0.
		Assert.Equal(0, tk.timePassed);
		tk.keepCount = true;
		Host.Run(62.5f);
		Send(tk, "SetCheckPoint1");
		Assert.Equal(("CP1 - : ", "1 : 2", true), (tk.cpTag.text, tk.cpTime.text, tk.cpTime.enabled));
		Host.Run(2.1f);
		// 2.1 s after the checkpoint its tag is expected to be hidden again.
		Assert.False(tk.cpTag.enabled);
		// A child collider of the car enters.
		Send(fin, "OnTriggerEnter", car.tyreColliders[0]);
		// A mass of 10000 on the child tyre collider that entered shows the finish line acted on
		// that collider.
		Assert.Equal(10000, car.tyreColliders[0].mass);
		// Time keeps its normal speed for 1.9 s after the finish; by 2.1 s the pauser is disabled
		// and time runs at a tenth of normal speed.
		Host.Run(1.9f);
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.2f);
		Assert.False(pz.enable);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal("TIME TAKEN - 1 : 4", tk.timePassedTag.text);
		Assert.Equal("CHECKPOINT1 - 1 : 2", tk.cp1.text);
	}

	[Fact]
	public void HoldingPPausesRestartReloadsRetireRemovesManagers()
	{
		// menuMain is registered only so that retire has a level to load; its builder makes
		// nothing.
		Host.Level("menuMain", () => { });
		Host.Level("track", () =>
		{
			Make<pauseElement>("restart").key = "restart";
			Make<pauseElement>("retire").key = "retire";
			var p = Make<pauser>("pauser");
			p.restart = p.retire = Make<GUIText>();
		});
		Host.Load("track");
		// Five objects under the manager names are made after the track loads and are marked to
		// survive loads; restart must keep them and retire must remove them.
		var managers = new[] { "carMan", "soundMan", "raceMan", "videoMan", "zzSTART" }.Select(n => new GameObject(n)).ToArray();
		foreach (var m in managers)
			Object.DontDestroyOnLoad(m);
		// Holding p through one frame pauses the game and the audio; releasing it for a frame
		// resumes at timeScale 1.
		Host.Hold("p");
		Host.Frame();
		Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
		Assert.True(GameObject.Find("pauser").GetComponent<pauser>().retire.enabled);
		Host.Release("p");
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		var restart = GameObject.Find("restart");
		restart.SendMessage("OnMouseDown");
		Host.Frame();
		// The restart button's old object tests false once the reload has destroyed it.
		Assert.False(restart);
		Assert.Equal("track", Application.loadedLevelName);
		Assert.All(managers, m => Assert.True(m));
		// Retire is clicked while time is stopped, to show that it restores timeScale to 1 as it
		// returns to menuMain.
		Time.timeScale = 0;
		GameObject.Find("retire").SendMessage("OnMouseDown");
		Host.Frame();
		Assert.Equal(("menuMain", 1f), (Application.loadedLevelName, Time.timeScale));
		Assert.All(managers, m => Assert.False(m));
	}
}

public class EarlierMenuTests : HostTest
{
	/// <summary>
	/// Builds a three-image windowGUI whose info parents each hold one GUIText child, with a click
	/// clip and a deny clip, and makes it the source of a raceMan object.
	/// </summary>
	static windowGUI Window()
	{
		var w = Make<windowGUI>("window", typeof(GUITexture), typeof(AudioSource));
		w.display = Imgs(3);
		w.infoParent = w.display.Select(d => Make<infoParentGUI>("info")).Select(p => { Make<GUIText>().transform.parent = p.transform; return p.gameObject; }).ToArray();
		(w.clickEffectSfx, w.clickDenySfx) = (new AudioClip(), new AudioClip());
		Make<raceManScript>("raceMan").source = w;
		return w;
	}

	/// <summary>
	/// An info panel counts as shown when the GUIText of its first child is enabled.
	/// </summary>
	static bool Shown(GameObject info) => info.transform.GetChild(0).gameObject.guiText.enabled;

	[Fact]
	public void CarouselReachesEveryTrackWithInfoAndSoundsAndRaceManKeepsIt()
	{
		var w = Window();
		var right = Make<togglerGUI>();
		(right.dir, right.correspondingWindow) = ("right", w.gameObject);
		var left = Make<togglerGUI>();
		left.correspondingWindow = w.gameObject;
		Host.Frame();
		Assert.True(Shown(w.infoParent[0]));
		// Three clicks right from the first image: two move on, and the third meets the end, so
		// display[2] stays and the third sound is the deny clip.
		Click(right); Click(right); Click(right);
		Assert.Same(w.display[2], w.guiTexture.texture);
		Assert.Equal(new[] { false, false, true }, w.infoParent.Select(Shown));
		Assert.Equal(new[] { w.clickEffectSfx, w.clickEffectSfx, w.clickDenySfx }, Host.Played.Select(p => p.clip));
		// One click left brings the index back to 1, and 0.6 s later raceMan is expected to hold
		// that track.
		Click(left);
		Host.Run(0.6f);
		Assert.Equal(1, GameObject.Find("raceMan").GetComponent<raceManScript>().track);
	}

	[Fact]
	public void ManagersStayOnceAcrossLoadsAndStartLoadsReportedTrack()
	{
		// Every soundMan made by a menuMain build is collected, so the test can tell the first one
		// from one made by a later reload.
		var sound = new System.Collections.Generic.List<soundManScript>();
		windowGUI w = null;
		Host.Level("menuMain", () =>
		{
			w = Window();
			var s = Make<soundManScript>("soundMan");
			(s.sfxVol, s.musicVol) = (3, 4);
			sound.Add(s);
			var v = Make<videoManScript>("videoMan");
			(v.drawDistance, v.detailDistance) = (500, 50);
			Make<STARTRallyScript>("zzSTART");
		});
		Host.Level("finland", () => { });
		Host.Load("menuMain");
		Host.Frame();
		// NextImage moves to track 1 directly, without a toggler.
		w.NextImage();
		Host.Run(0.6f);
		var start = GameObject.Find("zzSTART").GetComponent<STARTRallyScript>();
		Click(start);
		Host.Frame();
		Assert.Equal("finland", Application.loadedLevelName);
		// START is expected to carry the chosen track, the sound volumes 3 and 4, and the
		// distances 500 and 50 set on the managers.
		Assert.Equal((1, 3, 4, 500, 50), (start.track, start.sfx, start.music, start.draw, start.detail));
		Host.Load("menuMain");
		Host.Frame();
		// After the second load the first soundMan and START still exist and the newly built
		// soundMan is gone, so each manager is kept once.
		Assert.True(sound[0] && start);
		Assert.False(sound[1]);
	}

	[Fact]
	public void TyreTogglerCyclesMaterialsAndTellsCarMan()
	{
		var man = Make<carManScript>("carMan");
		var t = Make<tyreToggler>();
		(t.noOfTyres, t.controlAgent, t.controlName) = (2, man.gameObject, "celicaTyre");
		t.controlTyres = new[] { Make<Renderer>(), Make<Renderer>() };
		t.tyreMaterials = new[] { new Material(), new Material() };
		Host.Frame();
		// Each click moves to the next of the two materials and wraps around: 1, then back to 0.
		Click(t);
		Assert.Equal(1, man.celicaTyre);
		Assert.All(t.controlTyres, r => Assert.Same(t.tyreMaterials[1], r.material));
		Click(t);
		Assert.Equal(0, man.celicaTyre);
	}
}

public class SlidingPanelTests : HostTest
{
	/// <summary>
	/// Builds a panel in the given level: shown at x 0 (busyRect), sliding toward x -200
	/// (standbyRect) at moveRate 10, with that level's back button.
	/// </summary>
	static elementGUI Panel(parentGUI level, int index, backGUI back)
	{
		var e = Make<elementGUI>("panel", typeof(GUITexture));
		e.transform.parent = level.transform;
		(e.childIndex, e.myBack, e.moveRate) = (index, back.gameObject, 10);
		e.guiTexture.pixelInset = e.busyRect = new Rect(0, 0, 100, 50);
		e.standbyRect = new Rect(-200, 0, 100, 50);
		return e;
	}

	[Fact]
	public void ClickSlidesPanelToStandbyAndBackBringsPreviousLevel()
	{
		// Three menu levels; two names one as the level before it, which back2 returns to.
		parentGUI one = Make<parentGUI>("one"), two = Make<parentGUI>("two"), three = Make<parentGUI>("three");
		two.preParent = one.gameObject;
		backGUI back1 = Make<backGUI>("back", typeof(GUITexture)), back2 = Make<backGUI>("back", typeof(GUITexture));
		var a = Panel(one, 0, back1);
		var b = Panel(one, 1, back1);
		back1.transform.parent = one.transform;
		var c = Panel(two, 0, back2);
		c.justToggle = true;
		var d = Panel(two, 1, back2);
		back2.transform.parent = two.transform;
		var e = Panel(three, 0, Make<backGUI>("back", typeof(GUITexture)));
		(e.justToggle, e.guiTexture.enabled) = (true, false);
		a.nextParent = two.gameObject;
		d.nextParent = three.gameObject;
		Host.Frame();
		Click(a);
		// One second after the click, a has slid to standby, its sibling b is hidden, and level
		// two's first panel and back button are shown.
		Host.Run(1);
		Assert.Equal(-200, a.guiTexture.pixelInset.x);
		Assert.False(b.guiTexture.enabled);
		Assert.True(c.guiTexture.enabled && back2.guiTexture.enabled);
		// The back button of level two undoes all of it.
		Click(back2);
		Host.Run(1);
		Assert.Equal(0, a.guiTexture.pixelInset.x);
		Assert.True(b.guiTexture.enabled);
		Assert.False(c.guiTexture.enabled || back2.guiTexture.enabled);
		// Only the clicked panel brings up its next level, and a sibling's click hides a shown toggle.
		Assert.False(e.guiTexture.enabled);
		Click(a);
		Host.Run(1);
		Click(d);
		Host.Run(1);
		Assert.False(c.guiTexture.enabled);
		Assert.True(e.guiTexture.enabled);
	}
}

public class BackButtonTests : HostTest
{
	[Fact]
	public void ParentClickSendsButtonsToFinalRectsAndButtonClickBringsAllBack()
	{
		var parent = Make<onMouseDownParent>("parent");
		// Two buttons under one parent, both naming it as ancester and as father, move between a
		// 10 by 10 rect at 0 and a 20 by 20 rect at (100, 50).
		var buttons = Enumerable.Range(0, 2).Select(i => Make<backButton>("button", typeof(GUITexture))).ToArray();
		foreach (var b in buttons)
		{
			b.transform.parent = parent.transform;
			(b.ancester, b.father, b.moveRate, b.approx) = (parent.gameObject, parent.gameObject, 10, 0.1f);
			b.guiTexture.pixelInset = b.iniRect = new Rect(0, 0, 10, 10);
			b.finRect = new Rect(100, 50, 20, 20);
		}
		Host.Frame();
		Click(parent);
		Host.Run(1);
		// Precision 0 rounds both values to whole numbers before comparing them.
		Assert.All(buttons, b => Assert.Equal(100, b.guiTexture.pixelInset.x, 0));
		// Clicking either button brings both back, and the parent can then send them out again.
		Click(buttons[0]);
		Host.Run(1);
		Assert.All(buttons, b => Assert.Equal(0, b.guiTexture.pixelInset.x, 0));
		Click(parent);
		Host.Run(1);
		Assert.All(buttons, b => Assert.Equal(100, b.guiTexture.pixelInset.x, 0));
	}
}

public class MenuBarTests : HostTest
{
	[Fact]
	public void ClickShrinksBarAndGrowsSubMenu()
	{
		var g = Make<PrimaryGUI>();
		g.menuParent = new GameObject("bar").transform;
		g.menuChildren = new GameObject("sub").transform;
		var bar = Make<GUITexture>();
		var sub = Make<GUITexture>();
		bar.transform.parent = g.menuParent;
		sub.transform.parent = g.menuChildren;
		// The bar starts at x 200 with width 100. One frame after the click it is partway through
		// shrinking, and 0.5 s later its width is 0 while the submenu's texture has width 128.
		bar.pixelInset = new Rect(200, 0, 100, 20);
		Host.Frame();
		Click(g);
		Host.Frame();
		Assert.InRange(bar.pixelInset.width, 1, 99);
		Host.Run(0.5f);
		Assert.Equal((0f, 128f), (bar.pixelInset.width, sub.pixelInset.width));
	}
}
