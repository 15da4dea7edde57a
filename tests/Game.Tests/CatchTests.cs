/*
 * Checks harpooning a fish. One press of Z spears a copy of the template fish, and swimming to the
 * arrow adds its cost to MONEY and removes it. Only one fish is held at a time, and an uncollected
 * fish vanishes after 15 seconds.
 */
using UnityEngine;
using Xunit;

public class CatchTests
{
	public CatchTests() { Game.Reset(); Global.LANGUAGE = 1; Global.MONEY = 10; }

	/// <summary>A level with a copy of the fish template 20 ahead of the gun of a diver 40 under water.</summary>
	static GameObject Fish()
	{
		Game.Level(10).transform.position = new Vector3(0, -30, 0);
		Engine.Frame();
		// Instantiate names the copy "Okunp(Clone)", the name the tests then expect in
		// Global.KilledEnemy.
		var fish = (GameObject)Object.Instantiate(GameObject.Find("Okunp"), GameObject.Find("har").transform.position + new Vector3(0, 0, 20), Quaternion.identity);
		fish.tag = "Enemy";
		fish.transform.localScale = new Vector3(4, 4, 4);
		fish.GetComponent<move>().fishcost = 25;
		Game.Hold(KeyCode.Z, 1);
		Engine.Run(0.28f);
		return fish;
	}

	[Fact]
	public void TheHarpoonSpearsAFishAndReachingTheArrowPaysItsCost()
	{
		var fish = Fish();
		Assert.Equal("Okunp(Clone)", Global.KilledEnemy);
		Assert.True(Global.isEnemyCol);
		Vector3 speared = fish.transform.position;
		Game.Hold(KeyCode.F, 3);
		Game.Hold(KeyCode.W, 60);
		Assert.Equal(speared, fish.transform.position);
		// Starting MONEY 10 plus fishcost 25 gives 35.
		Assert.Equal(35, Global.MONEY);
		// Unity objects convert to false once destroyed, so this checks that the fish was removed.
		Assert.False(fish);
		Assert.Equal("", Global.KilledEnemy);
		Assert.False(Global.isEnemyCol);
	}

	[Fact]
	public void AFishNotCollectedWithinFifteenSecondsIsLost()
	{
		var fish = Fish();
		float killed = Global.KillTime;
		Assert.True(killed > 0);
		Engine.Run(14.5f);
		Assert.True(fish);
		// 0.28 + 14.5 = 14.78 seconds keeps the fish; one more second reaches 15.78, past the
		// limit.
		Engine.Run(1);
		Assert.False(fish);
		Assert.Equal(10, Global.MONEY);
		Assert.False(Global.isEnemyCol);
	}

	[Fact]
	public void OnlyOneFishIsSpearedAtATime()
	{
		var fish = Fish();
		var second = (GameObject)Object.Instantiate(fish, fish.transform.position, Quaternion.identity);
		second.tag = "Enemy";
		Engine.Run(0.1f);
		Assert.Equal("Okunp(Clone)", Global.KilledEnemy);
	}
}
