/*
 * Runs the scene scripts GameSpace, GameSpace1, GameSpace4, player2, EnemyMovement, CatchHand,
 * PlayInterface and obj_collision one at a time inside the help scene. Each script is attached to
 * a fresh object beside just the named, tagged objects the test builds for it. Tagged builds those
 * objects, Diver puts a script on a diver-tagged object, and Copies separates spawned copies from
 * their templates by name. With these helpers the tests count and follow what a script creates,
 * moves or destroys across frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Classes from other versions, each put on an object with the few objects its scene would hold.</summary>
public class OtherVersionsTests
{
	public OtherVersionsTests() { Game.Reset(); Engine.LoadScene("help"); }

	/// <summary>
	/// Position defaults to the origin; the name and tag are the handles the tests and Copies use
	/// to find the object later.
	/// </summary>
	static GameObject Tagged(string name, string tag, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Diver(Type script)
	{
		var diver = Tagged("diver", "diver");
		Engine.AddScript(diver, script);
		return diver;
	}

	/// <summary>
	/// Templates keep their own names, so excluding them leaves only the objects created under the
	/// tag; with no template names given, every tagged object is returned.
	/// </summary>
	static GameObject[] Copies(string tag, params string[] templates)
	{
		return GameObject.FindGameObjectsWithTag(tag).Where(o => !templates.Contains(o.name)).ToArray();
	}

	[Theory]
	[InlineData(typeof(GameSpace))]
	[InlineData(typeof(GameSpace1))]
	public void GameSpaceFillsTheWindowAndFollowsTheDiver(Type script)
	{
		string[] fish = { "Enemy5", "Okunp", "Shukap", "Sudakp" };
		string[] decor = { "plant1", "plant2", "plant3", "plant4", "stone1", "stone2", "stone3", "stone4" };
		// Templates sit at y 500 and Terrain at y -30; GameSpace1 places every copy at y -30, as
		// the check below shows.
		foreach (var name in fish) Tagged(name, "Enemy", 0, 500);
		foreach (var name in decor) Tagged(name, "decor", 0, 500);
		Tagged("Terrain", "Untagged", 0, -30);
		var diver = Diver(script);
		Engine.Frame();
		// Each copy's x after the first frame is recorded so that the shift after the diver moves
		// can be checked object by object.
		var first = Copies("Enemy", fish).Concat(Copies("decor", decor)).ToDictionary(o => o, o => o.transform.position.x);
		Assert.InRange(Copies("Enemy", fish).Length, 3, 40);
		// Enemy5 is tagged Enemy yet never copied.
		Assert.DoesNotContain(Copies("Enemy", fish), o => o.name.StartsWith("Enemy5"));
		Assert.InRange(first.Count, 20, 200);
		Assert.All(first.Keys, o => Assert.InRange(o.transform.position.x, -200, 220));
		if (script == typeof(GameSpace1)) Assert.All(first.Keys, o => Assert.Equal(-30, o.transform.position.y));
		Engine.Run(1.1f);
		// After 1.1 seconds the diver is moved 50 along x; two frames later it is back at 0, and
		// every surviving copy has moved by -50.
		diver.transform.position = new Vector3(50, 0, 0);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(0, diver.transform.position.x);
		Assert.All(fish.Concat(decor), name => Assert.Equal(name, GameObject.Find(name).name));
		// Destroyed objects test as false in Unity, so only living copies are compared; copies
		// that started below -150 are gone, while the templates keep their names and survive.
		Assert.All(first.Where(p => p.Key), p => Assert.Equal(p.Value - 50, p.Key.transform.position.x, 3));
		Assert.DoesNotContain(first, p => p.Value < -150 && p.Key);
		var added = Copies("Enemy", fish).Concat(Copies("decor", decor)).Where(o => !first.ContainsKey(o)).ToArray();
		// Between 1 and 22 new copies fill the strip uncovered on the far side.
		Assert.InRange(added.Length, 1, 22);
		// A move along z instead leaves some decor copies beyond z 100 and no NaN positions.
		diver.transform.position = new Vector3(0, 0, 50);
		Engine.Frame();
		Engine.Frame();
		Assert.Contains(Copies("decor", decor), o => o.transform.position.z > 100);
		Assert.All(Copies("Enemy", fish).Concat(Copies("decor", decor)), o => Assert.False(float.IsNaN(o.transform.position.x + o.transform.position.z)));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GameSpace4LaysThePlanesLoadsThePrefabsAndShiftsTheWindow()
	{
		// Graphics 2 is set before the script starts; the nine 300-wide plane1 boxes are laid out
		// as a 3 by 3 grid, with Plane3 at (300, -10, 300) and Plane7 at (-300, -10, -300).
		Global.Graphics = 2;
		Tagged("water_bottom", "Untagged", 0, 2000);
		Tagged("water_top", "Untagged", 0, 2002);
		foreach (var name in new[] { "Plane", "Plane2", "Plane3", "Plane4", "Plane5", "Plane6", "Plane7", "Plane8", "Plane9" })
			Scenes.Box(name, new Vector3(0, -10, 0), new Vector3(300, 2, 300)).tag = "plane1";
		// Templates are registered under Prefabs_help resource paths for GameSpace4 to load: Rock
		// tagged dec_par, and Perch and Pike tagged enemy_par.
		Engine.AddResource("Prefabs_help/Env", Tagged("Rock", "dec_par"));
		Engine.AddResource("Prefabs_help/Enemy", Tagged("Perch", "enemy_par"));
		Engine.AddResource("Prefabs_help/Enemy", Tagged("Pike", "enemy_par"));
		var diver = Diver(typeof(GameSpace4));
		Engine.Frame();
		Assert.Equal(new Vector3(300, -10, 300), GameObject.Find("Plane3").transform.position);
		Assert.Equal(new Vector3(-300, -10, -300), GameObject.Find("Plane7").transform.position);
		// The loaded Rock template is parked at (-100, -1000, 100), while its decor copies sit at
		// y 830.
		Assert.Equal(new Vector3(-100, -1000, 100), GameObject.Find("Rock(Clone)").transform.position);
		Assert.InRange(Copies("Enemy").Length, 1, 18);
		Assert.InRange(Copies("decor").Length, 1, 30);
		Assert.All(Copies("decor"), d => Assert.Equal(830, d.transform.position.y));
		// Moving the diver to (310, 0, 290) shifts the grid so that Plane sits at (300, -10, 300)
		// and Plane7 at the origin.
		diver.transform.position = new Vector3(310, 0, 290);
		Engine.Frame();
		Assert.Equal(new Vector3(300, -10, 300), GameObject.Find("Plane").transform.position);
		Assert.Equal(new Vector3(0, -10, 0), GameObject.Find("Plane7").transform.position);
		// At x 1200 water_bottom follows the diver on x and z and keeps its y of 2000, and the two
		// enemy templates are split between enemy_par and enemy_rep, with at least one still
		// enemy_par.
		diver.transform.position = new Vector3(1200, 0, 0);
		Engine.Frame();
		Assert.Equal(new Vector3(1200, 2000, 0), GameObject.Find("water_bottom").transform.position);
		Assert.InRange(GameObject.FindGameObjectsWithTag("enemy_par").Length, 1, 2);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy_par").Length + GameObject.FindGameObjectsWithTag("enemy_rep").Length);
		Assert.All(Copies("decor"), d => Assert.True(d.renderer.enabled));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Player2SwimsFiresAndCatches()
	{
		Tagged("water_bottom", "Untagged", 0, 10);
		var arrow = Tagged("arrow", "arrow");
		// The arrow's collider is made a trigger and Cylinder is turned 90 degrees on x before
		// player2 starts.
		arrow.GetComponent<Collider>().isTrigger = true;
		GameObject.Find("Cylinder").transform.eulerAngles = new Vector3(90, 0, 0);
		var diver = Diver(typeof(player2));
		diver.GetComponent<CharacterController>();
		// A tilt of 0.5 on x turns the diver 2.5 degrees of yaw in one frame and sets text
		// starting with Left 30.
		Engine.SetAcceleration(new Vector3(0.5f, 0, 0));
		Engine.Frame();
		Assert.Equal(2.5f, diver.transform.eulerAngles.y, 3);
		Assert.StartsWith("Left 30", GameObject.Find("text").guiText.text);
		Engine.SetAcceleration(Vector3.zero);
		diver.transform.eulerAngles = Vector3.zero;
		Vector3 start = diver.transform.position;
		// Three touches in one frame, one at (130, 350) and two at x 1100, together move the diver
		// 0.5 up and 1 forward, pitch it 1 degree and set the text to down.
		Engine.Touch(130, 350, 1);
		Engine.Touch(1100, 480, 1);
		Engine.Touch(1100, 200, 1);
		Engine.Frame();
		Assert.Equal(start + new Vector3(0, 0.5f, 1), diver.transform.position);
		Assert.Equal(1, diver.transform.localEulerAngles.x, 3);
		Assert.Equal("down", GameObject.Find("text").guiText.text);
		diver.transform.eulerAngles = Vector3.zero;
		Game.Hold(KeyCode.Z, 1);
		// A one-frame Z hold followed by a two-frame hold leaves the arrow at z 9.6.
		Game.Hold(KeyCode.Z, 2);
		Assert.Equal(9.6f, arrow.transform.position.z, 2);
		// KilledEnemy and isEnemyCol mark Okunp7 as hit; once the diver reaches the arrow the fish
		// is destroyed, the catch line is printed and KilledEnemy is cleared to empty.
		Global.KilledEnemy = "Okunp7";
		Global.isEnemyCol = true;
		var fish = Tagged("Okunp7", "Enemy");
		Engine.Frame();
		diver.transform.position = arrow.transform.position;
		Engine.Frame();
		Assert.False(fish);
		Assert.True(Game.Printed("You've catch it"));
		Assert.Equal("", Global.KilledEnemy);
	}

	[Fact]
	public void Player2SwitchesTheSurfaceAndSnapsThePlanesBack()
	{
		Tagged("water_bottom", "Untagged", 0, 10);
		// Plane1 starts at (1600, 0, 20) and is snapped to the origin on the first frame.
		Tagged("Plane1", "Untagged", 1600, 0, 20);
		var diver = Diver(typeof(player2));
		// Below water_bottom's height of 10 the top is hidden, Sunny1 Skybox is used and the diver
		// is set to y -1.82; at y 9 the top shows, Sunny2 Skybox is used and the diver is set to
		// 10.82.
		Engine.Frame();
		Assert.False(GameObject.Find("water_top").renderer.enabled);
		Assert.Equal("Sunny1 Skybox", RenderSettings.skybox.name);
		Assert.Equal(-1.82f, diver.transform.position.y, 3);
		Assert.Equal(Vector3.zero, GameObject.Find("Plane1").transform.position);
		diver.transform.position = new Vector3(0, 9, 0);
		Engine.Frame();
		Assert.True(GameObject.Find("water_top").renderer.enabled);
		Assert.Equal("Sunny2 Skybox", RenderSettings.skybox.name);
		Assert.Equal(10.82f, diver.transform.position.y, 3);
	}

	[Fact]
	public void EnemyMovementRunsFromANearDiverStopsFarAwayAndTurnsWhenStuck()
	{
		Tagged("diver", "diver");
		// Perch at z 3 near the diver moves 0.2 away in one frame and about 2 more in 0.2 seconds;
		// Pike at 200 stays put, as Perch does once moved to 150.
		var near = Tagged("Perch", "Enemy", 0, 0, 3);
		var far = Tagged("Pike", "Enemy", 0, 0, 200);
		var stuck = Tagged("Carp", "Enemy", 0, 0, 4);
		// Carp, pitched 90 degrees, is levelled and turned 2 degrees one way or the other.
		stuck.transform.eulerAngles = new Vector3(90, 0, 0);
		Engine.AddScript(new GameObject("EnemyMovement"), typeof(EnemyMovement));
		Engine.Frame();
		Assert.Equal(3.2f, near.transform.position.z, 3);
		Assert.Equal(200, far.transform.position.z);
		Assert.Equal(0, stuck.transform.eulerAngles.x, 3);
		Assert.Contains(stuck.transform.eulerAngles.y, new[] { 2f, 358f });
		Engine.Run(0.2f);
		Assert.Equal(5.2f, near.transform.position.z, 2);
		near.transform.position = new Vector3(0, 0, 150);
		Engine.Run(0.2f);
		Assert.Equal(150, near.transform.position.z);
		// Bream is created after the script starts and still moves 0.2 away, so enemies added
		// later are picked up.
		var spawned = Tagged("Bream", "Enemy", 0, 0, -3);
		Engine.Frame();
		Assert.Equal(-2.8f, spawned.transform.position.z, 3);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CatchHandKeepsTheSphereOnTheDiver()
	{
		Tagged("diver", "diver", 3, 4, 5);
		// CatchHand puts the Sphere on the diver's position of (3, 4, 5) within one frame.
		Engine.AddScript(new GameObject("hand"), typeof(CatchHand));
		Engine.Frame();
		Assert.Equal(new Vector3(3, 4, 5), GameObject.Find("Sphere").transform.position);
	}

	/// <summary>
	/// Counts the OnResumeGame messages it receives, so the test can see PlayInterface pass them on
	/// to both objects.
	/// </summary>
	class Resumable : MonoBehaviour
	{
		public int resumed;
		void OnResumeGame() { resumed++; }
	}

	[Fact]
	public void PlayInterfaceScalesFromTheWidthAndPassesOnResume()
	{
		var ui = Engine.AddScript<PlayInterface>(new GameObject("ui"));
		var a = Engine.AddScript<Resumable>(new GameObject("a"));
		var b = Engine.AddScript<Resumable>(new GameObject("b"));
		Engine.Frame();
		// scale is derived from the width and comes to 1179 / 800.
		Assert.Equal(1179 / 800.0, ui.scale);
		// Sending OnResume to the ui object makes PlayInterface pass OnResumeGame on, and each
		// receiver counts exactly one.
		ui.gameObject.SendMessage("OnResume", SendMessageOptions.DontRequireReceiver);
		Assert.Equal(1, a.resumed);
		Assert.Equal(1, b.resumed);
	}

	[Fact]
	public void ObjCollisionDropsItsOwnColliderOnContact()
	{
		var rock = new GameObject("rock");
		// Within 0.1 seconds of contact obj_collision removes rock's own collider and logs a
		// destroy line, while the other object's collider stays.
		Engine.AddScript(rock, typeof(obj_collision));
		var own = rock.GetComponent<Collider>();
		var other = new GameObject("other").GetComponent<Collider>();
		Engine.Run(0.1f);
		Assert.False(own);
		Assert.True(other);
		Assert.Contains(Engine.Lines, l => l.StartsWith("destroy this rock"));
	}
}
