/*
 * Tests for the splash and stream loading bars, the track and car pickers, the audio and video
 * option labels, hover menu items, the camera that follows a clicked item, and starting a race.
 * Each test builds its objects with HostTest helpers and drives them with clicks, hover messages
 * and simulated time. It then checks text, scale, position, volume, quality level, the sounds
 * played and the loaded level.
 */
using System.Linq;
using UnityEngine;
using StandIn;
using Xunit;

public class SplashTests : HostTest
{
	[Fact]
	public void BarFollowsStreamAndMenuLoadsOnlyAfterSequenceWhenStreamed()
	{
		Host.Level("splash", () => { });
		Host.Level("menu", () => { });
		Host.Load("splash");
		var s = Make<Splash>();
		s.loadBar = Make<GUITexture>(); s.loadText = Make<GUIText>(); s.logo = Make<GUITexture>(); s.banner = Make<GUITexture>();
		s.logo.color = Color.white;
		// 9052000 is half of the 18104000 set further down, matching "... 50 %".
		Application.streamedBytes = 9052000;
		Host.Run(2.5f);
		Assert.Equal("... 50 %", s.loadText.text);
		Assert.Equal(305, s.loadBar.pixelInset.width, 2);
		Assert.True(s.logo.color.r < 1);
		Host.Run(1);
		Assert.True(s.banner.enabled && s.banner.color.r > 0);
		// At 6.5 s the sequence is over but the stream is only half done, so the splash stays;
		// once the byte count doubles, a single frame loads menu.
		Host.Run(3);
		Assert.Equal("splash", Application.loadedLevelName);
		Application.streamedBytes = 18104000;
		Host.Frame();
		Assert.Equal("menu", Application.loadedLevelName);
	}
}

public class StreamBarTests : HostTest
{
	[Fact]
	public void SumsLevelsEachSecondThenLoadsMenuAfterTheSound()
	{
		Host.Level("splash", () => { });
		Host.Level("menu", () => { });
		Host.Load("splash");
		var s = Make<sceneShow>("bar", typeof(AudioSource));
		s.loadBar = Make<GUITexture>(); s.loadText = Make<GUIText>();
		s.loadSound = new AudioClip { length = 0.5f };
		// Levels missing from Host.Stream count as fully streamed, so only levels 3 and 4 keep the
		// bar below 100 %.
		Host.Stream[3] = 0.5f;
		Host.Stream[4] = 0;
		Host.Run(1.1f);
		Assert.Equal("... 70 %", s.loadText.text);
		// The widths 305 and 427 in these two tests are both 610 times the fraction shown.
		Assert.Equal(427, s.loadBar.pixelInset.width, 2);
		Host.Stream.Clear();
		// Once every level is streamed the load sound plays once, and menu loads only after the
		// clip's 0.5 s length has passed.
		Host.Run(1);
		Assert.Same(s.loadSound, Host.Played.Single().clip);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Run(0.5f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}

public class TrackPickerTests : HostTest
{
	[Fact]
	public void ArrowsStepTracksAndImagesCycleWhileAlphaIsNearZero()
	{
		var w = TrackWindow();
		var next = Make<imgTogglerUIelement>("next", typeof(AudioSource));
		// next steps forward with dir 1; back leaves dir at its default and, as the asserts show,
		// steps backward.
		next.dir = 1; next.window = w.transform; next.sfx = new AudioClip();
		var back = Make<imgTogglerUIelement>("back", typeof(AudioSource));
		back.window = w.transform;
		Host.Run(1);
		// Stepping forward from track 0 gives 1 and 2, then wraps to 0.
		foreach (var track in new[] { 1, 2, 0 })
		{
			Click(next);
			Assert.Equal(track, w.Report());
		}
		Click(back);
		Assert.Equal(2, w.Report());
		Assert.Equal("Norway", w.nameUI.GetComponent<TextMesh>().text);
		Assert.Equal(4, Host.Played.Count);
		var shown = w.currentImageIndex;
		// The shown image is held for over 2 s and has changed by 2.3 s, to one from grp3, the
		// group for track 2.
		Host.Run(2);
		Assert.Equal(shown, w.currentImageIndex);
		Host.Run(0.3f);
		Assert.NotEqual(shown, w.currentImageIndex);
		Assert.Contains(w.renderer.material.mainTexture, w.grp3);
	}
}

public class CarPickerTests : HostTest
{
	[Fact]
	public void ArrowsStepCarsWithTextureAndName()
	{
		var w = CarWindow();
		var next = Make<imgTogglerUIelement>("next", typeof(AudioSource));
		next.dir = 1; next.window = w.transform;
		var back = Make<imgTogglerUIelement>("back", typeof(AudioSource));
		back.window = w.transform;
		Host.Frame();
		foreach (var car in new[] { 1, 2, 0 })
		{
			Click(next);
			Assert.Equal(car, w.Report());
		}
		Click(back);
		Assert.Equal(2, w.Report());
		Assert.Same(w.carImages[2], w.renderer.material.mainTexture);
		Assert.Equal("Coupe", w.nameSpace.GetComponent<TextMesh>().text);
	}
}

public class AudioOptionTests : HostTest
{
	[Fact]
	public void ClicksStepVolumeToMuteAndHoverGrowsLabel()
	{
		var a = Make<NumericValueUI>("audioValue", typeof(TextMesh), typeof(BoxCollider));
		// The first frame sets volume 0.6. After that the volume is the label over maxVal: "1"
		// gives 0.5, "2" gives 1, then "Mute" gives 0.
		a.maxVal = 2; a.finalSize = 2; a.rate = 0.5f;
		Host.Frame();
		Assert.Equal(0.6f, AudioListener.volume);
		var text = a.GetComponent<TextMesh>();
		foreach (var (label, volume) in new[] { ("1", 0.5f), ("2", 1f), ("Mute", 0f) })
		{
			Click(a);
			Assert.Equal(label, text.text);
			Assert.Equal(volume, AudioListener.volume);
		}
		Send(a, "OnMouseEnter");
		Host.Run(0.2f);
		// With rate 0.5, hovering for 0.2 s brings the scale to finalSize 2, and leaving brings it
		// back to 1, both checked to two decimals.
		Assert.Equal(2, a.transform.localScale.x, 2);
		Send(a, "OnMouseExit");
		Host.Run(0.2f);
		Assert.Equal(1, a.transform.localScale.x, 2);
	}
}

public class VideoOptionTests : HostTest
{
	[Fact]
	public void ClicksStepQualityAndHoverGrowsLabel()
	{
		var v = Make<StringValueUI>("videoValue", typeof(TextMesh));
		v.str = new[] { "low", "med", "high" };
		v.finalSize = 2; v.rate = 0.5f;
		Host.Frame();
		// The labels wrap from high back to low, and the clicks to high and to low are both
		// expected to leave quality level 0.
		foreach (var (label, level) in new[] { ("med", 1), ("high", 0), ("low", 0), ("med", 1) })
		{
			Click(v);
			Assert.Equal(label, v.GetComponent<TextMesh>().text);
			Assert.Equal(level, QualitySettings.GetQualityLevel());
		}
		Send(v, "OnMouseEnter");
		Host.Frame();
		// One frame of hover is expected to put the scale halfway from 1 to finalSize 2.
		Assert.Equal(1.5f, v.transform.localScale.x);
	}
}

public class MenuItemTests : HostTest
{
	[Fact]
	public void HoverRaisesAndHighlightsItemAndLeavingLowersIt()
	{
		var t = Make<TextUIelement>("item", typeof(AudioSource));
		t.highlighter = Make<Renderer>();
		// The item is expected to rise by deltaDist 1; the check accepts any height above 0.96.
		t.deltaDist = 1; t.expandRate = t.shrinkRate = 0.5f;
		t.hoverSound = new AudioClip(); t.click = new AudioClip();
		Host.Frame();
		Send(t, "OnMouseEnter");
		Send(t, "OnMouseOver");
		Host.Run(0.2f);
		Assert.True(t.transform.localPosition.y > 0.96f && t.highlighter.enabled);
		Send(t, "OnMouseExit");
		Host.Run(0.2f);
		Assert.True(t.transform.localPosition.y < 0.1f);
		Assert.False(t.highlighter.enabled);
		// Left while still rising: it is lowered all the way too.
		Send(t, "OnMouseOver");
		Host.Frame();
		Send(t, "OnMouseExit");
		Host.Run(0.2f);
		Assert.True(t.transform.localPosition.y < 0.1f && t.myState == State.idle);
		Click(t);
		// Only the first hover began with OnMouseEnter, so a single hover sound comes before the
		// click sound.
		Assert.Equal(new[] { t.hoverSound, t.click }, Host.Played.Select(p => p.clip));
	}

	[Fact]
	public void DescriptionMovesLineAndTextOnHoverAndBackOnLeaving()
	{
		var d = Make<MainMenuDescr>();
		d.line = new GameObject("line").transform;
		d.text = new GameObject("text").transform;
		d.lineFinalLoc = V(2);
		d.textFinalLoc = V(0, 4);
		// With rate 0.25, the first OnMouseOver puts each a quarter of the way from 0: line x at
		// 0.5 of 2, and text y at 1 of 4.
		d.rate = 0.25f;
		Send(d, "OnMouseOver");
		Assert.Equal(0.5f, d.line.position.x);
		Assert.Equal(1, d.text.position.y);
		Send(d, "OnMouseExit");
		Assert.Equal(1.5f, d.line.position.x);
		Assert.Equal(3, d.text.position.y);
	}
}

public class MenuCameraTests : HostTest
{
	[Fact]
	public void ClickSendsCameraToNextParentAndSpecialItemsLight()
	{
		// A SmoothFollow on an object named Main Camera; clicking the item is expected to set
		// nextParent as its target.
		var cam = Make<SmoothFollow>("Main Camera");
		var item = Make<childUIelement>();
		item.nextParent = new GameObject("options").transform;
		item.nextParent.position = V(10);
		item.specialCase = true;
		item.highlighter = Make<Renderer>();
		Click(item);
		Assert.Same(item.nextParent, cam.target);
		Host.Run(3);
		// Three seconds of following bring x to 10, checked to one decimal.
		Assert.Equal(10, cam.transform.position.x, 1);
		// An item with specialCase and a highlighter turns it off on leaving and on again on
		// entering.
		Send(item, "OnMouseExit");
		Assert.False(item.highlighter.enabled);
		Send(item, "OnMouseEnter");
		Assert.True(item.highlighter.enabled);
	}
}

public class StartRaceTests : HostTest
{
	[Theory]
	[InlineData(0, "canyon")]
	[InlineData(1, "finland")]
	[InlineData(2, "Norway")]
	public void ChosenTrackLoadsTwoSecondsAfterClickAndManagerKeepsCar(int track, string level)
	{
		// The level names match TrackWindow's track names, in the same order.
		foreach (var name in new[] { "menu", "canyon", "finland", "Norway" })
			Host.Level(name, () => { });
		Host.Load("menu");
		Make<RaceManagerScript3>("RaceManager");
		var tracks = TrackWindow();
		var cars = CarWindow();
		// The option labels get minimal setup: one volume step and one quality name.
		Make<NumericValueUI>("audioValue").maxVal = 1;
		Make<StringValueUI>("videoValue").str = new[] { "low" };
		var start = Make<childUIelement>("start");
		start.starter = true;
		Host.Frame();
		// The track is set directly on the window, and the car is stepped once, to car 1.
		tracks.trackIndex = track;
		cars.Next();
		Click(start);
		// The load waits two seconds: still menu at 1.9 s, and the chosen level by 2.1 s.
		Host.Run(1.9f);
		Assert.Equal("menu", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(1, GameObject.Find("RaceManager").GetComponent<RaceManagerScript3>().GiveCarNo());
	}
}
