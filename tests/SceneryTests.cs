/*
 * Runs the scenery helpers in the same scripted scene, advancing frames or simulated seconds and
 * checking the transforms, meshes, colliders, camera cull distances, sounds and global settings
 * they change. Many helpers act only after a wait, so the timed tests check once just before the
 * deadline and once just after.
 */
using System;
using System.Linq;
using UnityEngine;
using StandIn;
using Xunit;

public class RotorTests : HostTest
{
	[Fact]
	public void SpinsAboutItsAxisScaledByTime()
	{
		var r = Make<rotorScript>();
		(r.speed, r.axis) = (45, "y");
		Time.timeScale = 2;
		Host.Frame();
		// A speed of 45 doubled by timeScale 2 gives a 90 degree turn about y in one frame, the
		// quaternion (0, 0.7071, 0, 0.7071).
		Assert.Equal(0.7071f, r.transform.rotation.y, 4);
		Assert.Equal(0.7071f, r.transform.rotation.w, 4);
	}
}

public class RangeCullerTests : HostTest
{
	[Fact]
	public void SetsLayerCullDistances()
	{
		var c = Make<rangeCuller>("cam", typeof(Camera));
		(c.lowRange, c.midRange, c.treeCull, c.treeBGcull) = (10, 20, 30, 40);
		Host.Frame();
		// Layers 8 to 11 get lowRange, midRange, treeCull and treeBGcull, while layers 7 and 12
		// stay 0.
		Assert.Equal(new float[] { 0, 10, 20, 30, 40, 0 }, c.GetComponent<Camera>().layerCullDistances.Skip(7).Take(6));
	}
}

public class UvEditTests : HostTest
{
	[Fact]
	public void MapsAtlasCornerUVsAfterASecond()
	{
		var u = Make<uvEdit>("quad", typeof(MeshFilter));
		var mesh = u.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[5] };
		(u.ulX, u.ulY, u.lrX, u.lrY) = (0.25f, 0.75f, 0.5f, 0.5f);
		Host.Run(1.1f);
		// Vertices 0 to 3 get (ulX, lrY), (ulX, ulY), (lrX, ulY) and (lrX, lrY); the fifth keeps
		// (0, 0), and noVer still counts all 5.
		Assert.Equal(new[] { new Vector2(0.25f, 0.5f), new Vector2(0.25f, 0.75f), new Vector2(0.5f, 0.75f), new Vector2(0.5f, 0.5f), new Vector2() }, mesh.uv);
		Assert.Equal(5, u.noVer);
	}
}

public class UvRotateTests : HostTest
{
	[Fact]
	public void ComputesCentreAndTurnsVertices()
	{
		var u = Make<UVrotate>("quad", typeof(MeshFilter));
		var mesh = u.GetComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { V(0), V(2), V(2, 2), V(0, 2) } };
		u.theeta = MathF.PI / 2;
		Host.Run(1.1f);
		// The 2 by 2 square's centre is (1, 1).
		Assert.Equal(new Vector2(1, 1), u.CM);
		// A quarter turn about the centre takes each corner to the next.
		Assert.Equal(new[] { 2f, 0, 2, 2, 0, 2, 0, 0 }, u.dvertices.SelectMany(v => new[] { MathF.Round(v.x, 4), MathF.Round(v.y, 4) }));
		// The turned vertices are written back to the mesh.
		Assert.Equal(u.dvertices, mesh.vertices);
	}
}

public class BoxColliderAdderTests : HostTest
{
	[Fact]
	public void AddsCollidersAndMaterialToChildrenAfterTheWait()
	{
		var a = Make<boxColliderAdder>();
		(a.addCollider, a.addMat, a.mat) = (true, true, new PhysicMaterial());
		Make<BoxCollider>("with").transform.parent = a.transform;
		new GameObject("without").transform.parent = a.transform;
		// Nothing is added at 1.9 s; by 3.1 s both children have a box collider using mat,
		// including the child that already had one.
		Host.Run(1.9f);
		Assert.Null(a.transform.GetChild(1).GetComponent<BoxCollider>());
		Host.Run(1.2f);
		Assert.All(new[] { 0, 1 }, i => Assert.Same(a.mat, a.transform.GetChild(i).GetComponent<BoxCollider>().material));
	}
}

public class MeshParentTests : HostTest
{
	[Fact]
	public void AddsCombineChildrenAfter2Point1Seconds()
	{
		var m = Make<meshParentScript>();
		var child = Make<MeshFilter>("part", typeof(Renderer));
		child.mesh = new Mesh { vertices = new[] { V(1), V(2) } };
		child.transform.parent = m.transform;
		// CombineChildren appears between 2 and 2.2 s, merges the child's 2 vertices into the
		// parent's mesh and disables the child's renderer.
		Host.Run(2);
		Assert.Null(m.GetComponent<CombineChildren>());
		Host.Run(0.2f);
		Assert.NotNull(m.GetComponent<CombineChildren>());
		Assert.Equal(2, m.GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.False(child.renderer.enabled);
	}
}

public class LoadAssetTests : HostTest
{
	[Fact]
	public void SetsTextureOfGUItexFromAssetAfter3s()
	{
		Make<loadAssetAtPath>();
		var gui = Make<GUITexture>("GUItex");
		// The texture is set between 2.9 and 3.1 s from the asset named machineGunGui.
		Host.Run(2.9f);
		Assert.Null(gui.texture);
		Host.Run(0.2f);
		Assert.Equal(("machineGunGui", 1), (gui.texture.name, gui.texture.width));
	}
}

public class SoundDelayerTests : HostTest
{
	[Fact]
	public void StartsLoopingSoundAfterDelay()
	{
		var s = Make<soundDelayer>("s", typeof(AudioSource));
		s.timeDelay = 2;
		// Nothing plays at 1.9 s; by 2.1 s the source is playing, looped.
		Host.Run(1.9f);
		Assert.Empty(Host.Played);
		Host.Run(0.2f);
		Assert.Same(s.audio, Host.Played.Single().source);
		Assert.True(s.audio.loop);
	}
}

public class SleepEnforcerTests : HostTest
{
	[Fact]
	public void PutsRigidbodyToSleep()
	{
		var s = Make<SleepEnforcer>("s", typeof(Rigidbody));
		// A moving body ends the frame with zero velocity.
		s.rigidbody.velocity = V(3);
		Host.Frame();
		Assert.Equal(0, s.rigidbody.velocity.magnitude);
	}
}

public class SurviverTests : HostTest
{
	[Fact]
	public void SurvivesALevelLoadWithItsChildren()
	{
		Host.Level("a", () => { });
		Host.Level("b", () => { });
		Host.Load("a");
		var s = Make<surviverObj>();
		var child = new GameObject("child");
		child.transform.parent = s.transform;
		var other = new GameObject("other");
		Host.Frame();
		// The survivor and its child outlive the load of b, while an unrelated object is
		// destroyed.
		Application.LoadLevel("b");
		Host.Frame();
		Assert.Equal("b", Application.loadedLevelName);
		Assert.True(s && child);
		Assert.False(other);
	}
}

public class RespawnParentTests : HostTest
{
	[Fact]
	public void TagsDirectChildrenReSpawner()
	{
		var p = Make<respawnParent>();
		var child = new GameObject("child");
		child.transform.parent = p.transform;
		var grandchild = new GameObject("grandchild");
		grandchild.transform.parent = child.transform;
		Host.Frame();
		// Only the direct child is tagged, and the grandchild stays Untagged.
		Assert.Equal(("reSpawner", "Untagged"), (child.tag, grandchild.tag));
	}
}

public class FrameRateTests : HostTest
{
	[Fact]
	public void SetsDefaultFrameRate()
	{
		// A preset of 30 is replaced by −1, Unity's default frame rate.
		Application.targetFrameRate = 30;
		Make<frameRateSetterScript>();
		Host.Frame();
		Assert.Equal(-1, Application.targetFrameRate);
	}
}
