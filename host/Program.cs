using System;
using System.IO;
using UnityEngine;

// Starts the menu scene and runs commands from standard input, one a line, printing each result.
public static class Program
{
	public static int Main(string[] args)
	{
		string saves = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "saves");
		Directory.CreateDirectory(saves);
		GameHost host = new GameHost(saves, Environment.GetEnvironmentVariable("GAME_QUIET") == "1");
		Console.WriteLine(host.Boot());
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string result = host.Run(line);
			if (result.Length > 0)
			{
				Console.WriteLine(result);
			}
		}
		// The end of the input closes the game as the quit command does.
		if (!EngineHost.QuitRequested)
		{
			host.Quit();
		}
		return 0;
	}
}
