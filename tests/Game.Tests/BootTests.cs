/*
 * Checks launch routing: the "start" scene sends a new player to "language" with ads on, and a
 * player with gold and a language to "menu" with ads off. It also checks that the language buttons
 * set the language and open the menu, that Escape quits, and that saved settings bring a restart
 * straight to the menu. Each test begins with Game.Reset because scenes and globals are static and
 * shared, which is also why Game.cs turns off parallel runs.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
	public BootTests() { Game.Reset(); }

	[Fact]
	public void ANewPlayerGetsAdsAndPicksALanguageFirst()
	{
		Game.Open("start");
		Assert.Equal(1, Global.Ads);
		Assert.True(Game.Printed("ads: enabled"));
		Assert.Equal("language", Game.Scene);
	}

	[Fact]
	public void APayingPlayerWithALanguageGoesToTheMenuWithoutAds()
	{
		Global.GOLD = 100;
		Global.LANGUAGE = 1;
		Game.Open("start");
		Assert.Equal(0, Global.Ads);
		Assert.False(Game.Printed("ads: set up"));
		Assert.Equal("menu", Game.Scene);
	}

	/// <summary>
	/// Both points lie in the 1179 x 664 layout with a top-left origin; only y differs, and it
	/// picks the button for language 2 or 1.
	/// </summary>
	[Theory]
	[InlineData(572, 285, 2)]
	[InlineData(572, 445, 1)]
	public void ALanguageButtonSetsTheLanguageAndOpensTheMenu(float x, float y, int language)
	{
		Global.MONEY = 35;
		Game.Open("language");
		Assert.Equal("35$", Game.Text("money"));
		Game.Click(x, y);
		Assert.Equal(language, Global.LANGUAGE);
		Assert.True(Game.Printed("play check"));
		Assert.Equal("menu", Game.Scene);
	}

	[Fact]
	public void EscapeQuitsTheLanguageScreen()
	{
		Game.Open("language");
		Game.Key(KeyCode.Escape);
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void ASecondStartRemembersTheSettingsAndGoesStraightToTheMenu()
	{
		// A temporary prefs file keeps the default PlayerPrefs.txt untouched, and it is deleted
		// after the restart reads it.
		Engine.PrefsPath = Path.GetTempFileName();
		Game.Open("start");
		Game.Click(572, 285);
		PlayerPrefs.Save();
		Game.Reset();
		// LoadPrefs reads back what Save wrote, and Boot then Settle repeat the launch steps of
		// Program.Main.
		Engine.LoadPrefs();
		Scenes.Boot();
		Engine.Settle();
		File.Delete(Engine.PrefsPath);
		Assert.Equal("menu", Game.Scene);
		Assert.Equal(2, Global.LANGUAGE);
	}
}
