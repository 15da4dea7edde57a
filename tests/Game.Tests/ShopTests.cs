/*
 * Checks shop purchases. Each of six click positions buys one item once for its price in MONEY,
 * sets the item's PlayerPrefs flag and shows its marker, while a second click or too little money
 * plays wrong without charging. Owned reads that flag, so ownership is checked where the game
 * stores it.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	public ShopTests() { Game.Reset(); Global.LANGUAGE = 1; }

	static int Owned(string item) { return PlayerPrefs.GetInt(item); }

	[Theory]
	[InlineData(200, 220, 300, "Suit", "bru1")]
	[InlineData(590, 220, 100, "Mask", "bru2")]
	[InlineData(960, 220, 100, "Fins", "bru3")]
	[InlineData(200, 430, 2000, "Equipment", "bru4")]
	[InlineData(590, 430, 200, "PGun", "bru5")]
	[InlineData(960, 430, 500, "AGun", "bru16")]
	public void EachItemIsBoughtOnceFromMoney(float x, float y, int price, string item, string marker)
	{
		Global.MONEY = 2500;
		Game.Open("shop");
		Game.Click(x, y);
		Assert.Equal(2500 - price, Global.MONEY);
		Assert.Equal(1, Owned(item));
		Assert.True(Game.Printed("play check"));
		Assert.True(Game.Shown(marker));
		// The item is owned now, so the repeat click charges nothing.
		Game.Click(x, y);
		Assert.Equal(2500 - price, Global.MONEY);
		Assert.True(Game.Printed("play wrong"));
	}

	[Fact]
	public void AnItemTooDearPlaysWrong()
	{
		Global.MONEY = 1999;
		Game.Open("shop");
		Game.Click(200, 430);
		Assert.Equal(0, Global.Equipment);
		Assert.Equal(1999, Global.MONEY);
		Assert.True(Game.Printed("play wrong"));
	}

	[Fact]
	public void BuyingNeverLeavesLessThanGold()
	{
		Global.MONEY = 300;
		Global.GOLD = 250;
		Game.Open("shop");
		// The suit costs 300, which would leave 0, but MONEY stays at the GOLD value of 250.
		Game.Click(200, 220);
		Assert.Equal(250, Global.MONEY);
	}

	[Fact]
	public void OwnedItemsShowTheEnglishMarkers()
	{
		Global.LANGUAGE = 2;
		// With Mask owned under language 2, the English marker ben2 shows instead of bru2.
		Global.Mask = 1;
		Game.Open("shop");
		Assert.True(Game.Shown("shop_eng"));
		Assert.True(Game.Shown("ben2"));
		Assert.False(Game.Shown("bru2"));
	}
}
