/*
 * Checks the surface switch in a level. Under water the top plane hides, the bottom shows, fog
 * turns on and the level's own skybox is used, and above water all of this reverses with Sunny2
 * Skybox. On land the diver is held 1.82 above the ground the ray hits.
 */
using UnityEngine;
using Xunit;

public class SurfaceTests
{
	public SurfaceTests() { Game.Reset(); }

	static bool Rendered(string name) { return GameObject.Find(name).renderer.enabled; }

	[Fact]
	public void GoingUnderAndBackSwitchesTheWaterFogAndSky()
	{
		var diver = Game.Level(0, "1blue");
		Assert.True(Rendered("water_top"));
		Assert.False(Rendered("water_bottom"));
		diver.transform.position = new Vector3(0, -10, 0);
		Engine.Frame();
		Assert.False(Rendered("water_top"));
		Assert.True(Rendered("water_bottom"));
		Assert.True(RenderSettings.fog);
		Assert.Equal("1blue", RenderSettings.skybox.name);
		// Moved to -10 under the water, the diver is set to -12 within one frame.
		Assert.Equal(-12, diver.transform.position.y, 3);
		diver.transform.position = new Vector3(0, 0, 0);
		Engine.Frame();
		Assert.True(Rendered("water_top"));
		Assert.False(RenderSettings.fog);
		Assert.Equal("Sunny2 Skybox", RenderSettings.skybox.name);
	}

	[Fact]
	public void OnLandTheDiverStaysAboveTheGroundTheRayFinds()
	{
		var diver = Game.Level(0);
		// The box is centred at 0.52 and 2 thick, so its top is 1.52; twenty frames of W move the
		// diver 14 along z and keep it at 1.52 + 1.82.
		Scenes.Box("ground2", new Vector3(0, 0.52f, 0), new Vector3(400, 2, 400));
		Game.Hold(KeyCode.W, 20);
		Assert.True(Global.isTerCol);
		Assert.Equal(1.52f + 1.82f, diver.transform.position.y, 3);
		Assert.Equal(14, diver.transform.position.z, 1);
	}
}
