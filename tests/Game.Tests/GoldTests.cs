/*
 * Drives the gold purchase screen through the Game and Engine helpers. Clicks on the six packs
 * start a billing request, and GoogleIAB delivery and consumption callbacks credit the gold. Each
 * test starts from Game.Reset with language 1 and 50 money, so totals that stay unchanged show
 * that nothing was credited.
 */
using UnityEngine;
using Xunit;

public class GoldTests
{
	public GoldTests() { Game.Reset(); Global.LANGUAGE = 1; Global.MONEY = 50; }

	[Fact]
	public void EachPackAsksBillingWhichAnswersUnpaid()
	{
		Game.Open("gold");
		// Each tuple holds a pack's click position and the gold amount it asks billing for; the
		// six packs share two x columns and three y rows.
		var packs = new[] { (310, 189, 100), (876, 189, 300), (310, 309, 1000), (876, 309, 2000), (310, 429, 5000), (876, 429, 100000) };
		foreach (var (x, y, amount) in packs)
		{
			// The log is cleared for each pack so the Printed checks below see only this click's
			// output.
			Engine.Lines.Clear();
			Game.Click(x, y);
			Assert.Equal(amount, Global.GOLD_PURCHAISING);
			Assert.True(Game.Printed("play check"));
			Assert.True(Game.Printed("billing: gold" + amount + " not paid"));
		}
		Assert.Equal(0, Global.GOLD);
		Assert.Equal(50, Global.MONEY);
		Assert.Equal("gold", Game.Scene);
	}

	[Fact]
	public void ADeliveredPurchaseIsConsumedOnceAndAddsItsGold()
	{
		Game.Open("gold");
		// Delivery followed by consumption credits 300 gold, and MONEY ends at 300 rather than 50
		// + 300.
		GoogleIAB.deliverPurchase("gold300");
		GoogleIAB.consumeProduct("gold300");
		Assert.Equal(300, Global.GOLD);
		Assert.Equal(300, Global.MONEY);
	}

	[Fact]
	public void AnUnknownProductAddsNothing()
	{
		Game.Open("gold");
		GoogleIAB.deliverPurchase("gold7");
		Assert.Equal(0, Global.GOLD);
		Assert.Equal(50, Global.MONEY);
	}

	[Fact]
	public void TheClosedSceneNoLongerHearsBilling()
	{
		Game.Open("gold");
		// After Escape the gold scene is gone, so the gold100 delivered next must credit nothing.
		Game.Key(KeyCode.Escape);
		Assert.Equal("menu", Game.Scene);
		GoogleIAB.deliverPurchase("gold100");
		Assert.Equal(0, Global.GOLD);
	}
}
