/*
 * Checks the options screen. Clicks on fixed positions toggle blood, language, vibration, sound,
 * graphics, gun speed and remove-ads. Overlays reads the names of shown overlays from Engine.Show,
 * so each setting's effect is checked as a sorted set of names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OptionTests
{
	public OptionTests() { Game.Reset(); Global.LANGUAGE = 1; }

	/// <summary>
	/// Keeps only lines that start with "shown ", drops that 6-character prefix and sorts the
	/// names, so drawing order does not matter.
	/// </summary>
	static string[] Overlays() { return Engine.Show().Where(l => l.StartsWith("shown ")).Select(l => l.Substring(6)).OrderBy(s => s).ToArray(); }

	[Fact]
	public void TheTogglesFlipTheirSettingsAndOverlays()
	{
		Global.Vibration = 1;
		Game.Open("options");
		Assert.Equal(new[] { "l1", "l2" }, Overlays());
		// The four toggles at y 170 are blood, language, vibration and sound; each click flips one
		// setting and swaps its overlays.
		Game.Click(130, 170);
		Game.Click(320, 170);
		Game.Click(545, 170);
		Game.Click(780, 170);
		Assert.Equal(1, Global.blood);
		Assert.Equal(2, Global.LANGUAGE);
		Assert.Equal(0, Global.Vibration);
		Assert.Equal(1, Global.SFX);
		Assert.Equal(new[] { "blood_off", "l1e", "l2e", "lang_en", "options_eng", "sound_off", "vibr_off" }, Overlays());
	}

	[Fact]
	public void TheSoundToggleClicksOnlyWhenItTurnsSoundOn()
	{
		Game.Open("options");
		// This first click turns SFX from 0 to 1, turning sound off, so no check is played; the
		// second click brings back 0 and plays check.
		Game.Click(780, 170);
		Assert.False(Game.Printed("play check"));
		Game.Click(780, 170);
		Assert.Equal(0, Global.SFX);
		Assert.True(Game.Printed("play check"));
	}

	[Fact]
	public void GraphicsAndGunSpeedShowExactlyTheirOverlay()
	{
		Global.GOLD = 5;
		Game.Open("options");
		// With GOLD 5 the ads_off overlay shows; Graphics 2 and GunSpeed 2 show h1 and m2, and the
		// opposite clicks switch them to h2 and m1.
		Game.Click(1000, 318);
		Game.Click(740, 428);
		Assert.Equal(2, Global.Graphics);
		Assert.Equal(2, Global.GunSpeed);
		Assert.Equal(new[] { "ads_off", "h1", "m2", "vibr_off" }, Overlays());
		Game.Click(740, 318);
		Game.Click(1000, 428);
		Assert.Equal(new[] { "ads_off", "h2", "m1", "vibr_off" }, Overlays());
	}

	[Fact]
	public void RemoveAdsOpensGoldOnlyWithoutGold()
	{
		Global.GOLD = 100;
		Game.Open("options");
		// With 100 GOLD the remove-ads click stays on options; at 0 GOLD the same click opens the
		// gold screen.
		Game.Click(1018, 170);
		Assert.Equal("options", Game.Scene);
		Global.GOLD = 0;
		Game.Click(1018, 170);
		Assert.Equal("gold", Game.Scene);
	}
}
