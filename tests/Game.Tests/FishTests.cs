/*
 * Places the level's template fish relative to a diver at the origin, above ground at y -100, and
 * checks it. A far fish wanders and turns, a near one flees and calms, and it keeps between the
 * surface and the ground. Once speared, it stops and hands on its cost.
 */
using UnityEngine;
using Xunit;

public class FishTests
{
	public FishTests() { Game.Reset(); Global.LANGUAGE = 1; }

	/// <summary>The level's fish template, set at a distance from the diver, over ground whose top is at -100.</summary>
	static move Fish(Vector3 position)
	{
		Engine.LoadScene("1green");
		// A box centred at -101 with height 2 spans -102 to -100, so its top is at -100.
		Scenes.Box("ground2", new Vector3(0, -101, 0), new Vector3(4000, 2, 4000));
		var fish = GameObject.Find("Okunp");
		fish.transform.position = position;
		Engine.Frame();
		return fish.GetComponent<move>();
	}

	[Fact]
	public void AFarFishWandersAndTurns()
	{
		var fish = Fish(new Vector3(0, -50, 500));
		Vector3 start = fish.transform.position;
		Engine.Run(6);
		Assert.Equal(0, fish.isMonsterRun);
		float moved = (fish.transform.position - start).magnitude;
		// The upper bound 6 * 50 * 0.2 = 60 is written as a product of its factors.
		Assert.InRange(moved, 0.5f, 6 * 50 * 0.2f);
		Assert.NotEqual(0, fish.transform.eulerAngles.y);
	}

	[Fact]
	public void AFishRunsFromTheDiverAndCalmsFarAway()
	{
		var fish = Fish(new Vector3(0, -50, 60));
		Engine.Run(0.2f);
		Assert.Equal(1, fish.isMonsterRun);
		// Starting 60 away, the fish is 9 to 13 further within 0.2 seconds, and past 151 two
		// seconds later.
		Assert.InRange(fish.transform.position.z, 69, 73);
		Engine.Run(2);
		Assert.True(fish.transform.position.z > 151);
		Assert.Equal(0, fish.isMonsterRun);
	}

	[Fact]
	public void AFishNearTheSurfaceDivesAndOneAtTheGroundRises()
	{
		var fish = Fish(new Vector3(0, -10, 500));
		Engine.Frame();
		// One frame moves the fish at -10 down 4.5, and the one at -99, just above the ground, up
		// 4.
		Assert.Equal(-14.5f, fish.transform.position.y, 2);
		var low = Fish(new Vector3(0, -99, 500));
		Engine.Frame();
		Assert.Equal(-95, low.transform.position.y, 2);
	}

	[Fact]
	public void TheSpearedFishStopsAndHandsOnItsCost()
	{
		var fish = Fish(new Vector3(0, -50, 60));
		fish.fishcost = 12;
		// Naming the template itself, not a clone, makes this fish the speared one.
		Global.KilledEnemy = "Okunp";
		Vector3 speared = fish.transform.position;
		Engine.Run(1);
		Assert.Equal(12, Global.KilledEnemyCost);
		Assert.Equal(speared, fish.transform.position);
	}
}
