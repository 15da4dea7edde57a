/*
 * Checks how a level fills a window around the diver with fish and decor copies, and which of the
 * level's decor templates join at each Graphics setting. It also covers dropping copies too near
 * the surface, shifting the world back when the diver moves far enough, and hiding decor near the
 * surface. Level sets Graphics before loading, can add a wide ground2 box and runs one frame so
 * the scene's scripts have started.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	public WorldTests() { Game.Reset(); Global.LANGUAGE = 1; }

	/// <summary>A level with the table's floor 50 under the water at 0, or a ground2 box whose top is at the given height.</summary>
	static GameObject Level(int graphics, float ground = -50, string level = "1green")
	{
		Global.Graphics = graphics;
		Engine.LoadScene(level);
		// The 2-thick box is centred at ground - 1, so its top is at ground; -50 keeps the level's
		// own floor.
		if (ground != -50) Scenes.Box("ground2", new Vector3(0, ground - 1, 0), new Vector3(4000, 2, 4000));
		Engine.Frame();
		return GameObject.Find("diver");
	}

	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	[Fact]
	public void TheWindowFillsWithFishAndDecorOnTheGround()
	{
		Level(2);
		var fish = Tagged("Enemy");
		var decor = Tagged("decor");
		Assert.InRange(fish.Length, 1, 30);
		Assert.InRange(decor.Length, 5, 250);
		// Fish swim between the floor at -50 and -25 and decor sits on the floor; all copies lie
		// between -700 and 720 on x, and every fish is an Okunp copy.
		Assert.All(fish, f => Assert.InRange(f.transform.position.y, -50, -25));
		Assert.All(decor, d => Assert.Equal(-50, d.transform.position.y, 3));
		Assert.Equal(fish.Length, Scenes.Show().Count(l => l.StartsWith("fish Okunp")));
		Assert.All(fish.Concat(decor), o => Assert.InRange(o.transform.position.x, -700, 720));
		Assert.All(fish, f => Assert.StartsWith("Okunp", f.name));
	}

	[Theory]
	[InlineData(0, "1green", "", "SW01")]
	[InlineData(1, "1green", "SW01 SW02", "R4")]
	[InlineData(2, "1green", "R4 SW01 SW02 SW03 SW088", "")]
	[InlineData(1, "1dblue", "C07B1 C07m C07s", "F01")]
	public void TheLevelsOwnDecorJoinsByGraphicsLevel(int graphics, string level, string joined, string left)
	{
		Level(graphics, level: level);
		var templates = Tagged("dec_par").Select(o => o.name).OrderBy(n => n);
		Assert.Equal(joined.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).OrderBy(n => n), templates);
		if (left != "") Assert.Equal("Untagged", GameObject.Find(left).tag);
		Assert.Equal(graphics == 2, Tagged("Enemy").Length > 0);
	}

	[Fact]
	public void CopiesTooNearTheSurfaceAreDropped()
	{
		// With the ground top at -5, close under the surface at 0, no fish or decor copy stays.
		Level(2, -5);
		Engine.Frame();
		Assert.Empty(Tagged("Enemy"));
		Assert.Empty(Tagged("decor"));
	}

	[Fact]
	public void PassingAFifthOfTheWindowFillsTheNewStripAndMovesTheWorldBack()
	{
		var diver = Level(2);
		Engine.Run(1.5f);
		var old = Tagged("decor").ToDictionary(d => d, d => d.transform.position.x);
		// Moving 150 along x shifts the diver and every surviving decor copy back by 150, drops
		// copies that started below -550, fills a new strip beyond x 540 and keeps Okunp as the
		// only enemy_par template.
		diver.transform.position = new Vector3(150, -20, 0);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(0, diver.transform.position.x, 3);
		Assert.All(old.Where(p => p.Key), p => Assert.Equal(p.Value - 150, p.Key.transform.position.x, 3));
		Assert.DoesNotContain(old, p => p.Value < -550 && p.Key);
		Assert.Contains(Tagged("decor"), d => !old.ContainsKey(d) && d.transform.position.x > 540);
		Assert.Equal("Okunp", Assert.Single(Tagged("enemy_par")).name);
		// The same fill happens along z, with no NaN positions afterwards.
		diver.transform.position = new Vector3(0, -20, 150);
		Engine.Frame();
		Engine.Frame();
		Assert.Contains(Tagged("decor"), d => d.transform.position.z > 540);
		Assert.All(Tagged("Enemy").Concat(Tagged("decor")), o => Assert.False(float.IsNaN(o.transform.position.x + o.transform.position.z)));
	}

	[Fact]
	public void DecorHidesNearTheSurface()
	{
		var diver = Level(2);
		// At the diver's starting height every decor renderer is off, and at y -20 all of them are
		// on.
		Engine.Frame();
		Assert.All(Tagged("decor"), d => Assert.False(d.renderer.enabled));
		diver.transform.position = new Vector3(0, -20, 0);
		Engine.Frame();
		Assert.All(Tagged("decor"), d => Assert.True(d.renderer.enabled));
	}
}
