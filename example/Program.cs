using System;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would load its scene, then reads one command a line from standard
/// input, runs a frame after each and prints the screen.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameScene.Build();
		Engine.Frame(GameScene.FrameLength);
		PrintScreen();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string refused = GameScene.Command(line);
			if (refused != null)
			{
				Console.WriteLine(refused);
				continue;
			}
			PrintScreen();
		}
	}

	private static void PrintScreen()
	{
		foreach (string shown in GameScene.Screen())
		{
			Console.WriteLine("  " + shown);
		}
	}
}
