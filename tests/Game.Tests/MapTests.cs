/*
 * Checks level selection on the map. Level 1 is free, and levels 2 to 4 open either when their
 * lic2 to lic4 value matches the current month or the month before, or when bought with MONEY,
 * which then records the month. The month is read once from the clock, so the tests hold in any
 * month.
 */
using System;
using UnityEngine;
using Xunit;

public class MapTests
{
	static readonly int month = DateTime.Now.Month;

	public MapTests() { Game.Reset(); Global.LANGUAGE = 1; }

	[Fact]
	public void LevelOneIsFreeAndLoadsThroughThePreloader()
	{
		Game.Open("map");
		Game.Click(270, 250);
		Assert.Equal(1, Global.GameType);
		Assert.True(Game.Printed("load preloader"));
		Assert.Equal("1green", Game.Scene);
	}

	[Fact]
	public void ALevelUnlockedThisMonthOpensAtOnceAndShowsItsMarker()
	{
		Global.lic2 = month;
		Global.MONEY = 5;
		Game.Open("map");
		Assert.True(Game.Shown("a1r"));
		Game.Click(822, 250);
		Assert.Equal(2, Global.GameType);
		Assert.Equal(5, Global.MONEY);
		Assert.Equal("1lgreen", Game.Scene);
	}

	[Fact]
	public void TheUnlockHoldsForTheMonthAfterAndEndsAfterThat()
	{
		Global.MONEY = 0;
		// lic3 one month back still counts and lic4 two months back does not; in January month - 1
		// is 0 and a2e stays hidden, which is what month > 1 states.
		Global.lic3 = month - 1;
		Global.lic4 = month - 2;
		Global.LANGUAGE = 2;
		Game.Open("map");
		Assert.Equal(month > 1, Game.Shown("a2e"));
		Assert.False(Game.Shown("a3e"));
		// Level 4 at (822, 485) is locked again and MONEY is 0, so the click plays wrong and the
		// map stays.
		Game.Click(822, 485);
		Assert.True(Game.Printed("play wrong"));
		Assert.Equal("map", Game.Scene);
	}

	[Theory]
	[InlineData(822, 250, 90, 2)]
	[InlineData(270, 485, 490, 3)]
	[InlineData(822, 485, 990, 4)]
	public void ALockedLevelIsPaidForWithMoneyAndRecordsTheMonth(float x, float y, int price, int level)
	{
		Global.MONEY = 1000;
		Game.Open("map");
		Game.Click(x, y);
		Assert.Equal(1000 - price, Global.MONEY);
		Assert.Equal(level, Global.GameType);
		// The array maps a level number to its lic field; indexes 0 and 1 are fillers so that
		// level 2 reads lic2.
		Assert.Equal(month, new[] { 0, 0, Global.lic2, Global.lic3, Global.lic4 }[level]);
		Assert.True(Game.Printed("load preloader"));
	}

	[Fact]
	public void PayingNeverLeavesLessThanGold()
	{
		Global.MONEY = 500;
		Global.GOLD = 450;
		Game.Open("map");
		// Level 3 costs 490, which would leave 10, but MONEY is held at the GOLD value of 450.
		Game.Click(270, 485);
		Assert.Equal(450, Global.MONEY);
	}

	[Fact]
	public void TooLittleMoneyPlaysWrongAndStays()
	{
		Global.MONEY = 89;
		Game.Open("map");
		Game.Click(822, 250);
		Assert.True(Game.Printed("play wrong"));
		Assert.Equal(89, Global.MONEY);
		// lic2 stays at 100, so a failed purchase records no month.
		Assert.Equal(100, Global.lic2);
		Assert.Equal("map", Game.Scene);
	}
}
