// The host's scene table: which scripts each scene holds. Scenes are not written, so every other
// object a script looks up is made as a blank placeholder when first looked up.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public static readonly string[] Levels = { "1green", "1lgreen", "1blue", "1dblue" };

	/// <summary>Sets the scene loader and loads "start", as the player does on launch.</summary>
	public static void Boot()
	{
		Engine.SceneLoader = Build;
		Engine.LoadScene("start");
	}

	public static void Build(string scene)
	{
		switch (scene)
		{
			case "start": Put("start", typeof(start)); break;
			case "language": Put("language", typeof(language)); break;
			case "menu":
				Put("menu", typeof(menu));
				var windows = Put("btn_wnd", typeof(btn_wnd)).GetComponent<btn_wnd>();
				foreach (var window in new[] { windows.help, windows.wndLang, windows.wndCong1, windows.wndCong2, windows.wndSorry })
					window.tag = "wnd";
				Put("AdmobUIManagerNEW", typeof(AdmobUIManagerNEW));
				break;
			case "map": Put("map", typeof(map)); break;
			case "shop": Put("shop", typeof(shop)); break;
			case "gold": Put("gold", typeof(gold)); break;
			case "options": Put("options", typeof(Option)); break;
			case "preloader": Put("preloader", typeof(preloader)); break;
			case "help": break;
			default:
				if (Array.IndexOf(Levels, scene) < 0) { Debug.Log("error: no scene " + scene); break; }
				var diver = Put("diver", typeof(Player), typeof(GameSpace2));
				diver.tag = "diver";
				diver.GetComponent<CharacterController>();
				var arrow = Put("arrow", typeof(ArrowCollision));
				arrow.tag = "arrow";
				arrow.GetComponent<Collider>().isTrigger = true;
				Put("fps", typeof(HUDFPS));
				Put("Okunp", typeof(move)).tag = "enemy_par";
				var camera = Child("Main Camera", diver, Vector3.zero);
				Child("harpoon1", Child("har", camera, new Vector3(0, -0.5f, 1.5f)), Vector3.zero);
				Put("water_bottom");
				Box("ground2", new Vector3(0, -55, 0), new Vector3(5000, 10, 5000));
				if (scene == "1green") Put("btn_wnd", typeof(btn_wnd));
				break;
		}
	}

	/// <summary>What the host's show command prints: the engine's screen, and in a level the diver, the arrow,
	/// the breath bar while it is drawn and each fish copy, as the screen would show them.</summary>
	public static List<string> Show()
	{
		var lines = Engine.Show();
		if (Array.IndexOf(Levels, Application.loadedLevelName) < 0) return lines;
		foreach (var name in new[] { "diver", "arrow" })
		{
			var t = GameObject.Find(name).transform;
			lines.Add(name + " " + t.position + " angles " + t.eulerAngles);
		}
		foreach (var bar in Engine.Bars) lines.Add("breath " + Math.Round(bar) + "%");
		foreach (var fish in GameObject.FindGameObjectsWithTag("Enemy")) lines.Add("fish " + fish.name + " " + fish.transform.position);
		return lines;
	}

	/// <summary>Makes the named object a trigger box of that centre and size, as the level's ground2 is.</summary>
	public static GameObject Box(string name, Vector3 centre, Vector3 size)
	{
		var box = GameObject.Find(name);
		box.transform.position = centre;
		box.transform.localScale = size;
		box.GetComponent<Collider>().isTrigger = true;
		return box;
	}

	/// <summary>An object that follows its parent, at that place relative to it.</summary>
	static GameObject Child(string name, GameObject parent, Vector3 place)
	{
		var go = Put(name);
		go.transform.parent = parent.transform;
		go.transform.position = parent.transform.position + place;
		return go;
	}

	static GameObject Put(string name, params Type[] scripts)
	{
		var go = new GameObject(name);
		foreach (var script in scripts) Engine.AddScript(go, script);
		return go;
	}
}
