/*
 * Checks the frame counter text and colour at fixed frame times, and that sustained slow frames
 * turn ads off and fast ones turn them back on, but not for a player with gold.
 */
using UnityEngine;
using Xunit;

public class FpsTests
{
	public FpsTests() { Game.Reset(); Global.LANGUAGE = 1; }

	static GUIText Counter { get { return GameObject.Find("fps").guiText; } }

	[Theory]
	[InlineData(0.02f, "50.00 FPS : 0", 0, 1, 0)]
	[InlineData(0.05f, "20.00 FPS : 1", 1, 0.92f, 0.016f)]
	[InlineData(0.2f, "5.00 FPS : 1", 1, 0, 0)]
	public void TheCounterShowsTheRateAndSlowCountInItsColour(float frame, string text, float r, float g, float b)
	{
		Engine.FrameTime = frame;
		Game.Level(10);
		Engine.Run(0.6f);
		Assert.Equal(text, Counter.text);
		Assert.Equal(new Color(r, g, b, 1), Counter.material.color);
	}

	[Fact]
	public void SlowPlayTurnsAdsOffAndFastPlayBackOn()
	{
		Game.Level(10);
		Global.Ads = 1;
		Engine.FrameTime = 0.05f;
		// 15.5 seconds at 0.05 per frame is about 310 slow frames.
		Engine.Run(15.5f);
		Assert.Equal(0, Global.Ads);
		Assert.True(Game.Printed("ads: disabled"));
		Engine.FrameTime = 0.02f;
		Engine.Run(15);
		Assert.Equal(1, Global.Ads);
		Assert.True(Game.Printed("ads: enabled"));
	}

	[Fact]
	public void APlayerWithGoldGetsNoAdsBack()
	{
		Global.GOLD = 100;
		Game.Level(10);
		Global.Ads = 0;
		Engine.Run(30.5f);
		Assert.Equal(0, Global.Ads);
	}
}
