using UnityEngine;
using Xunit;

public class HarpoonTests
{
	public HarpoonTests() { Game.Reset(); }

	static Transform Arrow { get { return GameObject.Find("arrow").transform; } }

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
		Game.Hold(KeyCode.Z, 1);
		Assert.Equal(3, Arrow.position.z, 1);
		Game.Hold(KeyCode.Z, 4);
		Assert.Equal(15, Arrow.position.z, 1);
		Assert.Single(Engine.Lines, "play snd_shoot");
	}

	[Theory]
	[InlineData("", 150)]
	[InlineData("PGun", 200)]
	[InlineData("AGun", 300)]
	public void TheArrowComesBackPastTheGunsRange(string gun, float range)
	{
		if (gun != "") PlayerPrefs.SetInt(gun, 1);
		Game.Level(10);
		Engine.Press(KeyCode.Z);
		Assert.InRange(Flight(120), range - 3, range);
		Assert.Equal(0, Arrow.position.z, 1);
	}

	[Fact]
	public void TheArrowComesBackWhenItHitsTheGround()
	{
		Game.Level(10);
		Game.Box("ground2", new Vector3(0, 0, 30), new Vector3(20, 20, 2));
		Engine.Press(KeyCode.Z);
		Assert.InRange(Flight(30), 28, 31);
		Assert.Equal(0, Arrow.position.z, 1);
		Assert.False(Global.ArrTerCol);
	}

	[Fact]
	public void TheArrowComesBackAboveTheWater()
	{
		Game.Level(3);
		GameObject.Find("harpoon1").transform.eulerAngles = new Vector3(348, 0, 0);
		Engine.Frame();
		Engine.Press(KeyCode.Z);
		Assert.InRange(Flight(10), 0.5f, 7);
		Assert.Equal(0, Arrow.position.z, 1);
	}

	[Fact]
	public void ATouchInTheFireZoneFiresTowardsIt()
	{
		Game.Level(10);
		Engine.Touch(600, 300, 1);
		Engine.Frame();
		Assert.True(Game.Printed("play snd_shoot"));
		Assert.True(GameObject.Find("leska").renderer.enabled);
		Assert.True(Arrow.position.z > 2);
	}
}
