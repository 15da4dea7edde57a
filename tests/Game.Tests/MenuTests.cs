/*
 * Checks the main menu scene. Its buttons play the check sound and open the map, shop, options or
 * help; the exit button and Escape set Engine.Quitting; SFX 1 silences every sound; and language 2
 * shows the English overlay with the money text.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests() { Game.Reset(); Global.LANGUAGE = 1; }

	[Theory]
	[InlineData(165, 200, "map")]
	[InlineData(165, 353, "shop")]
	[InlineData(235, 523, "options")]
	[InlineData(1100, 67, "help")]
	public void EachButtonClicksAndOpensItsScene(float x, float y, string scene)
	{
		Game.Open("menu");
		Assert.True(Game.Printed("play music"));
		Game.Click(x, y);
		Assert.True(Game.Printed("play check"));
		Assert.Equal(scene, Game.Scene);
	}

	[Fact]
	public void ExitAndEscapeQuit()
	{
		Game.Open("menu");
		Game.Click(97, 523);
		Assert.True(Engine.Quitting);
		// Quitting stays set once raised, so a reset is needed before the Escape check can show
		// anything.
		Game.Reset();
		Game.Open("menu");
		Game.Key(KeyCode.Escape);
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void WithSoundOffNothingPlays()
	{
		Global.SFX = 1;
		Game.Open("menu");
		Game.Click(165, 200);
		Assert.Equal("map", Game.Scene);
		// No logged line starts with play, not even the music the menu plays at other SFX values.
		Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("play"));
	}

	[Fact]
	public void EnglishShowsTheEnglishOverlayAndTheMoney()
	{
		Global.LANGUAGE = 2;
		Global.MONEY = 70;
		Game.Open("menu");
		Assert.True(Game.Shown("Menu_eng"));
		Assert.Equal("70$", Game.Text("money"));
	}
}
