/*
 * Checks the preloader scene for each GameType. The first frame draws the loading bar at 0 with
 * the language-2 overlay, and the next frame draws it at 50 and lands in that type's level.
 */
using UnityEngine;
using Xunit;

public class PreloaderTests
{
	public PreloaderTests() { Game.Reset(); }

	[Theory]
	[InlineData(1, "1green")]
	[InlineData(2, "1lgreen")]
	[InlineData(3, "1blue")]
	[InlineData(4, "1dblue")]
	public void LoadsTheLevelOfTheGameTypeDrawingItsBarUntilLoaded(int type, string level)
	{
		Global.GameType = type;
		Global.LANGUAGE = 2;
		Engine.LoadScene("preloader");
		Engine.Frame();
		Assert.Equal(new[] { 0f }, Engine.Bars);
		Assert.True(Game.Shown("preload_eng"));
		Engine.Frame();
		Assert.Equal(new[] { 50f }, Engine.Bars);
		Assert.Equal(level, Game.Scene);
		Assert.Empty(Engine.Errors);
	}
}
