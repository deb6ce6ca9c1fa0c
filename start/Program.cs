// The start: builds the game's objects as loading the game's scene does in the engine, then runs
// frames and feeds them the player's input, read as typed commands (see README.md).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		GameScene.Build();
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			Commands.Run(line);
		}
	}
}
