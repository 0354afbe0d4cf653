/*
 * Tests for the hover border, the drawn cursor, the link opener, the player name kept in
 * PlayerPrefs, and hazards that cost health or remove objects. Tests that use PlayerPrefs first
 * point Host.PrefsFile at a new temporary file and delete it at the end, so stored values start
 * from an empty store.
 */
using System.IO;
using UnityEngine;
using StandIn;
using Xunit;

public class BorderTests : HostTest
{
	[Fact]
	public void HoverTurnsBorderWhiteAndLeavingBlack()
	{
		var b = Make<borderOnMouseOver>("border", typeof(GUITexture));
		Host.Frame();
		Assert.Equal(Color.black, b.guiTexture.color);
		Send(b, "OnMouseOver");
		Assert.Equal(Color.white, b.guiTexture.color);
		Send(b, "OnMouseExit");
		Assert.Equal(Color.black, b.guiTexture.color);
	}
}

public class CursorTests : HostTest
{
	[Fact]
	public void TextureDrawnCentredOnMouseAndSystemCursorHidden()
	{
		var c = Make<customCursor>();
		c.yourCursor = new Texture2D(16, 16);
		Host.Mouse(100, 50);
		Host.Frame();
		Assert.False(Screen.showCursor);
		// A 16 by 16 cursor centred on (100, 50) starts at 100 - 8 and 50 - 8.
		Assert.Equal((new Rect(92, 42, 16, 16), c.yourCursor), (Host.Drawn[0].rect, Host.Drawn[0].texture));
	}
}

public class LinkTests : HostTest
{
	[Fact]
	public void ClickOpensLinkOrNewTabThroughPage()
	{
		var l = Make<r2dglinker>();
		l.link = "http://example.org";
		Click(l);
		l.newTab = true;
		// The stub's ExternalCall records only its first argument, so the whole window.open
		// expression is what the page calls list holds.
		Click(l);
		Assert.Equal(new[] { "http://example.org" }, Host.Urls);
		Assert.Equal(new[] { "window.open('http://example.org','_blank')" }, Host.PageCalls);
	}
}

public class PlayerNameTests : HostTest
{
	[Fact]
	public void TypedNameIsKeptOnClickAndGreetedAfterLoad()
	{
		Host.PrefsFile = Path.GetTempFileName();
		Host.Level("welcome", () => { Make<welcomerScript>(); Make<welcomer>(); });
		Host.Level("name", () => Make<nameEnterer>().nameTXT = Make<nameField>("field").transform);
		Host.Load("welcome");
		Host.Frame();
		// An empty prefs file means no stored name and a count of 0.
		Assert.Equal(new[] { "new player", "last time you entered 0 Times " }, Host.Log);
		Host.Load("name");
		// Eleven backspaces clear any starting text of up to eleven characters, and the 26 typed
		// characters are expected to be cut to 25.
		Host.Type(new string('\b', 11) + "Player One and a long name");
		Host.Frame();
		// The count is set by hand before the click, and the greeting after the load reports it as
		// 3.
		PlayerPrefs.SetInt("enterd", 3);
		// Make's default name, o, finds the nameEnterer built by the name level.
		Click(GameObject.Find("o").GetComponent<nameEnterer>());
		Host.Run(1.9f);
		Assert.Equal("name", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal(new[] { "welcomePlayer One and a long nam", "last time you entered 3 Times " }, Host.Log.GetRange(2, 2));
		File.Delete(Host.PrefsFile);
	}
}

public class HazardTests : HostTest
{
	[Fact]
	public void EachEntryCostsTenHealthIsCountedAndTheTenthLoadsNext()
	{
		Host.PrefsFile = Path.GetTempFileName();
		Host.Level("track", () => { });
		Host.Level("abcnext", () => { });
		Host.Load("track");
		var car = Make<healthScript>("car", typeof(BoxCollider));
		car.gameObject.tag = "Player";
		var cube = Make<painfullCube>();
		Host.Frame();
		for (var i = 0; i < 9; i++)
			Send(cube, "OnTriggerEnter", car.GetComponent<BoxCollider>());
		Host.Frame();
		// Health 10 after nine entries of ten each implies a start of 100; each entry is also
		// counted under enterd.
		Assert.Equal((10, 9, "track"), (healthScript.HEALTH, PlayerPrefs.GetInt("enterd"), Application.loadedLevelName));
		Send(cube, "OnTriggerEnter", car.GetComponent<BoxCollider>());
		Host.Frame();
		Assert.Equal("abcnext", Application.loadedLevelName);
		File.Delete(Host.PrefsFile);
	}

	/// <summary>
	/// With basisSpeed 10, speed mode removes the player only above that speed (20, not 5).
	/// Approach removes it at any speed, and timer leaves it. Mode none with selfDestruct removes
	/// the object at once. In every case the object is gone after basisTimer's 1 s.
	/// </summary>
	[Theory]
	[InlineData("speed", 5, false, false)]
	[InlineData("speed", 20, true, false)]
	[InlineData("approach", 0, true, false)]
	[InlineData("timer", 20, false, false)]
	[InlineData("none", 0, false, true)]
	public void ModeDecidesWhetherPlayerAndObjectGo(string mode, float speed, bool playerGoes, bool selfDestruct)
	{
		var player = Make<Rigidbody>("player");
		player.gameObject.tag = "Player";
		player.velocity = V(speed);
		var d = Make<destroyObjectOnColl>();
		(d.basis, d.basisSpeed, d.basisTimer, d.selfDestruct) = (mode, 10, 1, selfDestruct);
		Send(d, "OnCollisionEnter", new Collision { gameObject = player.gameObject });
		Host.Frame();
		Assert.Equal(playerGoes, !player);
		Assert.Equal(selfDestruct, !d);
		Host.Run(1);
		Assert.False(d);
	}
}
