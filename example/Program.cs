// The program's start: the host that plays the engine's player. It builds the scenes the game loads
// by name and runs frames on typed commands (see README).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt", args.Length > 0 ? args[0] : "Logo");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			foreach (var output in Host.Execute(line)) Console.WriteLine(output);
		}
		Engine.Shutdown();
	}
}
