/*
 * Drives the diver with held keys, touches and clicks, then checks the resulting angles and
 * positions. It covers the gun's tilt and shift limits, the cap on rising above the water, the
 * ways back to the menu, and how equipment sets breath time and swim speed.
 */
using UnityEngine;
using Xunit;

public class DiverTests
{
	public DiverTests() { Game.Reset(); Global.LANGUAGE = 1; }

	[Fact]
	public void KeysTurnSwimRiseAndPitchTheDiver()
	{
		var diver = Game.Level(10);
		Vector3 start = diver.transform.position;
		// One degree of yaw per frame: 90 frames of D give 90, and 30 of A bring it back to 60.
		Game.Hold(KeyCode.D, 90);
		Assert.Equal(90, diver.transform.eulerAngles.y, 2);
		// Facing 90 degrees, 10 frames of W move +7 on x, 0.7 a frame, the unequipped speed in the
		// last test.
		Game.Hold(KeyCode.W, 10);
		Assert.Equal(start.x + 7, diver.transform.position.x, 2);
		// 4 frames of Space rise 1.4, that is 0.35 a frame.
		Game.Hold(KeyCode.Space, 4);
		Assert.Equal(start.y + 1.4f, diver.transform.position.y, 2);
		Game.Hold(KeyCode.A, 30);
		Assert.Equal(60, diver.transform.eulerAngles.y, 2);
		Game.Hold(KeyCode.F, 60);
		Assert.Equal(40, diver.transform.localEulerAngles.x, 2);
		Game.Hold(KeyCode.R, 120);
		// localEulerAngles gives 0 to 360, so 300 here is a pitch of -60.
		Assert.Equal(300, diver.transform.localEulerAngles.x, 2);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SwimmingHoldsTheDiverAtMostAboveTheWater()
	{
		var diver = Game.Level(0);
		diver.transform.eulerAngles = new Vector3(330, 0, 0);
		Game.Hold(KeyCode.W, 20);
		Assert.Equal(Global.WaterLevel + 1.82f, diver.transform.position.y, 3);
	}

	[Fact]
	public void TheGunTiltsAndShiftsWithinItsLimits()
	{
		Game.Level(10);
		var gun = GameObject.Find("har").transform;
		Game.Hold(KeyCode.T, 40);
		Assert.InRange(gun.localEulerAngles.x, 20, 21.01f);
		Game.Hold(KeyCode.Y, 20);
		Assert.Equal(0.1f, gun.position.x, 3);
		Game.Hold(KeyCode.H, 20);
		Assert.InRange(gun.position.x, -1.41f, -1.29f);
	}

	[Fact]
	public void TouchZonesTurnSwimAndPitch()
	{
		var diver = Game.Level(10);
		// Arguments are x, y and the number of frames held; touch y uses a bottom-left origin,
		// unlike clicks.
		Engine.Touch(60, 250, 5);
		Engine.Run(0.1f);
		// Five touched frames turn the diver to 355, one degree a frame to the left.
		Assert.Equal(355, diver.transform.eulerAngles.y, 2);
		Engine.Touch(130, 350, 5);
		Engine.Run(0.1f);
		Assert.True(diver.transform.position.z > 3);
		Engine.Touch(1100, 450, 5);
		Engine.Run(0.1f);
		Assert.Equal(5, diver.transform.localEulerAngles.x, 2);
	}

	[Theory]
	[InlineData(329, 62)]
	[InlineData(-1, -1)]
	public void TheMenuButtonAndEscapeReturnToTheMenu(float x, float y)
	{
		Game.Level(10);
		if (x < 0) Game.Key(KeyCode.Escape); else Game.Click(x, y);
		Assert.Equal("menu", Game.Scene);
	}

	/// <summary>
	/// Speed is the z distance after one frame of W from a diver facing +z; "Equipment" gives 1000
	/// seconds of breath.
	/// </summary>
	[Theory]
	[InlineData("", 60, 0.7f)]
	[InlineData("Mask", 120, 0.7f)]
	[InlineData("Suit", 120, 1.1f)]
	[InlineData("Suit Mask Fins", 180, 1.5f)]
	[InlineData("Equipment Mask", 1000, 0.7f)]
	public void EquipmentSetsBreathAndSpeed(string items, float breath, float speed)
	{
		foreach (var item in items.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) PlayerPrefs.SetInt(item, 1);
		var diver = Game.Level(10);
		Assert.Equal(breath, Global.TimeWater);
		Game.Hold(KeyCode.W, 1);
		Assert.Equal(speed, diver.transform.position.z, 3);
	}
}
