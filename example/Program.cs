// Starts the game under the console host: registers the scenes, loads the menu and plays the
// commands read from standard input until it ends or the game quits.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.RunFrame(Host.Frame);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Host.Run(line);
	}
}
