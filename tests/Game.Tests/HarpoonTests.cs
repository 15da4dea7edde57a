/*
 * Checks harpoon firing in a loaded level. Z or a touch in the fire zone launches the arrow from
 * the gun, the arrow moves a fixed step each frame, and it returns to the gun after it passes the
 * owned gun's range, hits the floor or leaves the water. Arrow and Gun look their objects up by
 * name on every access, so they read the current scene.
 */
using UnityEngine;
using Xunit;

public class HarpoonTests
{
	public HarpoonTests() { Game.Reset(); }

	static Transform Arrow { get { return GameObject.Find("arrow").transform; } }
	static Vector3 Gun { get { return GameObject.Find("har").transform.position; } }

	/// <summary>The farthest the arrow gets from the diver while the frames run.</summary>
	static float Flight(int frames)
	{
		float farthest = 0;
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame();
			farthest = System.Math.Max(farthest, Arrow.position.z);
		}
		return farthest;
	}

	[Fact]
	public void ZFiresOnlyWhileNoArrowFliesAndTheArrowFliesThreeUnitsAStep()
	{
		Game.Level(10);
		// One frame of Z moves the arrow 3 units, and four more frames reach 15, which is 5 steps
		// of 3; the single shoot sound shows that holding Z did not fire again.
		Game.Hold(KeyCode.Z, 1);
		Assert.Equal(Gun.z + 3, Arrow.position.z, 1);
		Game.Hold(KeyCode.Z, 4);
		Assert.Equal(Gun.z + 15, Arrow.position.z, 1);
		Assert.Single(Engine.Lines, "play snd_shoot");
	}

	[Theory]
	[InlineData("", 150)]
	[InlineData("PGun", 200)]
	[InlineData("AGun", 300)]
	public void TheArrowComesBackPastTheGunsRange(string gun, float range)
	{
		// The gun flag is stored before the level loads; with no gun the range is 150, with PGun
		// 200 and with AGun 300, and 3-unit steps put the farthest point within 3 of that range.
		if (gun != "") PlayerPrefs.SetInt(gun, 1);
		Game.Level(10);
		Engine.Press(KeyCode.Z);
		Assert.InRange(Flight(120), range - 3, range);
		Assert.Equal(Gun.z, Arrow.position.z, 3);
	}

	[Fact]
	public void TheArrowFliesWhereTheDiverTurnsAndPitchesAndComesBackFromTheFloor()
	{
		Game.Level(10);
		// Ninety frames of D turn the diver to 90 degrees of yaw, so later shots run along x.
		Game.Hold(KeyCode.D, 90);
		var screen = Scenes.Show();
		Assert.Contains("diver (0.0, -2.0, 0.0) angles (0.0, 90.0, 0.0)", screen);
		Assert.Contains("arrow (1.5, -2.5, 0.0) angles (88.0, 270.0, 180.0)", screen);
		Game.Hold(KeyCode.Z, 10);
		// Ten frames at 3 units take the arrow 30 along x while its z stays at the gun's.
		Assert.InRange(Arrow.position.x - Gun.x, 29.5f, 30);
		Assert.Equal(Gun.z, Arrow.position.z, 3);
		Engine.Run(3);
		// Holding F pitches the diver down, so the next shot dives, reaches between 49.5 and 53
		// below and has to come back from the floor.
		Game.Hold(KeyCode.F, 30);
		Engine.Press(KeyCode.Z);
		float deepest = 0;
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame();
			deepest = System.Math.Min(deepest, Arrow.position.y);
		}
		Assert.InRange(deepest, -53, -49.5f);
		// Exact equality with the gun means the arrow is parked back on it, and ArrTerCol is
		// cleared after the floor hit.
		Assert.Equal(Gun, Arrow.position);
		Assert.False(Global.ArrTerCol);
	}

	[Fact]
	public void TheArrowComesBackAboveTheWater()
	{
		Game.Level(3);
		// An x angle of 348 is 12 degrees up, so the shot leaves the water and must return within
		// ten frames, short of 25 units.
		GameObject.Find("harpoon1").transform.eulerAngles = new Vector3(348, 0, 0);
		Engine.Frame();
		Engine.Press(KeyCode.Z);
		Assert.InRange(Flight(10), Gun.z + 3, Gun.z + 25);
		Assert.Equal(Gun.z, Arrow.position.z, 3);
	}

	[Fact]
	public void ATouchInTheFireZoneFiresThroughTheCameraThatFollowsTheDiver()
	{
		Game.Level(10);
		Game.Hold(KeyCode.D, 90);
		// With the diver turned to 90 degrees, the touch at (600, 300) fires along x: within 0.1
		// seconds the arrow is 10 to 15 ahead on x, z stays near the gun, and leska is drawn.
		Engine.Touch(600, 300, 1);
		Engine.Run(0.1f);
		Assert.True(Game.Printed("play snd_shoot"));
		Assert.True(GameObject.Find("leska").renderer.enabled);
		Assert.InRange(Arrow.position.x - Gun.x, 10, 15);
		Assert.InRange(Arrow.position.z - Gun.z, -1.5f, 1.5f);
	}
}
