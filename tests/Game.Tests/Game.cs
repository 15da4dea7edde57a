using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens scenes through the host's scene table and the engine stand-in, as the host does.</summary>
static class Game
{
	/// <summary>A fresh engine and game state; the settings are set before the scene opens.</summary>
	public static void Reset()
	{
		Engine.Reset();
		Engine.Output = TextWriter.Null;
		Engine.SceneLoader = Scenes.Build;
		Global.GOLD = 0;
		Global.GOLD_PURCHAISING = 0;
		Global.isDead = Global.isEnemyCol = Global.isTerCol = Global.ArrTerCol = false;
		Global.KillTime = 0;
	}

	public static void Open(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Settle();
	}

	public static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Engine.Settle();
	}

	public static void Key(KeyCode key)
	{
		Engine.Press(key);
		Engine.Settle();
	}

	/// <summary>Builds a diving level with water_bottom at the given height, then runs its first frame.</summary>
	public static GameObject Level(float water, string level = "1green")
	{
		Engine.LoadScene(level);
		GameObject.Find("water_bottom").transform.position = new Vector3(0, water, 0);
		Engine.Frame();
		return GameObject.Find("diver");
	}

	public static void Hold(KeyCode key, int frames)
	{
		Engine.Hold(key, frames);
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	public static string Scene { get { return Application.loadedLevelName; } }
	public static bool Printed(string line) { return Engine.Lines.Contains(line); }
	public static bool Shown(string name) { return Engine.Show().Contains("shown " + name); }
	public static string Text(string name) { return GameObject.Find(name).guiText.text; }
}
