/*
 * Checks the level's breath timer: the bar falling with time under water, the blinking warnings
 * and the drowned notice with its losses. It also checks the bubble particles, which depend on
 * depth.
 */
using UnityEngine;
using Xunit;

public class BreathTests
{
	public BreathTests() { Game.Reset(); Global.LANGUAGE = 1; }

	/// <summary>
	/// A notice counts as on screen when its GUITexture is enabled.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name).guiTexture.enabled; }

	[Fact]
	public void UnderWaterTheBreathRunsDownAndTheWarningsBlink()
	{
		Game.Level(10);
		Engine.Run(1);
		// Unequipped breath is 60 seconds (see DiverTests), so one second leaves 100 - 100/60 =
		// 98.33 percent, which Show rounds to 98.
		Assert.Equal(98.3f, Assert.Single(Engine.Bars), 1);
		Assert.Contains("breath 98%", Scenes.Show());
		Engine.Run(52.2f);
		Assert.True(Shown("death1"));
		Engine.Run(1);
		Assert.False(Shown("death1"));
		Engine.Run(3);
		Assert.True(Shown("death2"));
		Engine.Run(1.85f);
		Assert.True(Shown("death3"));
		Assert.False(Global.isDead);
	}

	[Fact]
	public void AtNoBreathTheDiverDrownsAndLosesMoneyEquipmentAndUnlocks()
	{
		Global.MONEY = 500;
		Global.GOLD = 120;
		Global.PGun = Global.Fins = 1;
		Global.lic2 = System.DateTime.Now.Month;
		Game.Level(10);
		// 60.2 seconds passes the 60-second breath with one frame's margin.
		Engine.Run(60.2f);
		Assert.True(Global.isDead);
		Assert.True(Shown("drowned"));
		Assert.DoesNotContain(Scenes.Show(), l => l.StartsWith("breath"));
		Assert.Equal(120, Global.MONEY);
		Assert.Equal(0, Global.PGun + Global.Fins);
		Assert.Equal(100, Global.lic2);
		Game.Click(580, 290);
		Assert.Equal("menu", Game.Scene);
	}

	[Fact]
	public void AnEnglishDiverSeesTheEnglishNotice()
	{
		Global.LANGUAGE = 2;
		Game.Level(10);
		Engine.Run(60.2f);
		Assert.True(Shown("drowned_eng"));
		Assert.False(Shown("drowned"));
	}

	[Theory]
	[InlineData(-20, 3)]
	[InlineData(-4, 0)]
	public void BubblesComeEveryTenSecondsOfADiveDeeperThanFive(float depth, int bubbles)
	{
		Global.Graphics = 1;
		// With water_bottom at 0, y -20 is 20 under and y -4 only 4, so the second case expects no
		// bubbles at all.
		Game.Level(0).transform.position = new Vector3(0, depth, 0);
		Engine.Run(10.1f);
		Assert.Equal(bubbles, GameObject.Find("Sphere").particleSystem.particleCount);
		Engine.Run(10);
		Assert.Equal(2 * bubbles, GameObject.Find("Sphere").particleSystem.particleCount);
	}
}
