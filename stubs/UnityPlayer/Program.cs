// The host program: plays the Unity player's part. It loads scene "start", reads one command a
// line from standard input, runs frames until what the line did has taken effect, and prints each
// scene load, sound, quit, log line and script error as it happens.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Help = "commands: click X Y | touch X Y N | key K | hold K N | wait S | call M | show | quit";

	public static int Main(string[] args)
	{
		Engine.PrefsPath = args.Length > 0 ? args[0] : "PlayerPrefs.txt";
		Engine.LoadPrefs();
		Scenes.Boot();
		Engine.Settle();
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			var word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			if (word[0] == "quit") break;
			try { Command(word); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { Console.WriteLine(Help); }
		}
		PlayerPrefs.Save();
		return 0;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Command(string[] word)
	{
		switch (word[0])
		{
			case "click": Engine.Click(Number(word[1]), Number(word[2])); Engine.Settle(); break;
			case "touch": Frames(() => Engine.Touch(Number(word[1]), Number(word[2]), (int)Number(word[3])), (int)Number(word[3])); break;
			case "key": Engine.Press(Key(word[1])); Engine.Settle(); break;
			case "hold": Frames(() => Engine.Hold(Key(word[1]), (int)Number(word[2])), (int)Number(word[2])); break;
			case "wait": Engine.Run(Number(word[1])); break;
			case "call":
				if (Engine.Call(word[1]) == 0) Console.WriteLine("no script of the scene has a public " + word[1]);
				Engine.Settle();
				break;
			case "show": foreach (var l in Scenes.Show()) Console.WriteLine(l); break;
			default: Console.WriteLine(Help); break;
		}
	}

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	static void Frames(Action start, int frames)
	{
		start();
		for (int i = 1; i < frames && !Engine.Quitting; i++) Engine.Frame();
		Engine.Settle();
	}
}
