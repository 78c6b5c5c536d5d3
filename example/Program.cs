// The start: reads one typed command a line, runs it on the game's scene and prints what the screen shows.
using System;
using UnityEngine;

var game = new Game();
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
	if (line.Trim() != "")
		Console.WriteLine(game.Run(line));
