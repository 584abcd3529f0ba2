// The start: runs the game as a phone would, reading the player's commands from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "PlayerPrefs.txt";
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs") prefs = args[i + 1];
		Host.Start(prefs);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Host.Execute(line);
		return 0;
	}
}
