/*
 * Checks that each screen's buttons and the Escape key move Game.Scene to the expected
 * destination. Each row gives the screen to open, the click position and the scene that should
 * follow. Positions such as (1077, 623) and (1100, 67) recur across screens, but on the gold
 * screen (1100, 67) leads to the menu rather than help.
 */
using UnityEngine;
using Xunit;

/// <summary>The back, home, help and gold buttons of the screens, and Escape.</summary>
public class LeavingTests
{
	public LeavingTests() { Game.Reset(); Global.LANGUAGE = 1; }

	[Theory]
	[InlineData("map", 1077, 623, "menu")]
	[InlineData("map", 685, 69, "menu")]
	[InlineData("map", 1100, 67, "help")]
	[InlineData("shop", 570, 70, "gold")]
	[InlineData("shop", 1077, 623, "menu")]
	[InlineData("shop", 353, 69, "menu")]
	[InlineData("shop", 1100, 67, "help")]
	[InlineData("gold", 1077, 623, "menu")]
	[InlineData("gold", 1100, 67, "menu")]
	[InlineData("options", 1077, 623, "menu")]
	[InlineData("options", 681, 68, "menu")]
	[InlineData("options", 1100, 67, "help")]
	public void AButtonLeavesForItsScene(string scene, float x, float y, string next)
	{
		Game.Open(scene);
		Game.Click(x, y);
		Assert.Equal(next, Game.Scene);
	}

	[Theory]
	[InlineData("map")]
	[InlineData("shop")]
	[InlineData("gold")]
	[InlineData("options")]
	public void EscapeReturnsToTheMenu(string scene)
	{
		Game.Open(scene);
		Game.Key(KeyCode.Escape);
		Assert.Equal("menu", Game.Scene);
	}
}
