// The host's scene table: which scripts each scene holds. Scenes are not written, so every other
// object a script looks up is made as a blank placeholder when first looked up.
using System;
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
				Put("btn_wnd", typeof(btn_wnd));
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
				if (scene == "1green") Put("btn_wnd", typeof(btn_wnd));
				break;
		}
	}

	static GameObject Put(string name, params Type[] scripts)
	{
		var go = new GameObject(name);
		foreach (var script in scripts) Engine.AddScript(go, script);
		return go;
	}
}
