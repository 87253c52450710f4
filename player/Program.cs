// Starts the game as the engine would: loads scene 0, then plays the commands typed on standard input
// until they end or the game quits.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load(0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	try
	{
		Commands.Do(line);
	}
	catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
	{
		Console.WriteLine("> can't read \"" + line + "\": " + e.Message);
	}
}
