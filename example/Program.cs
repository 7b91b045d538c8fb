// Starts the game: loads the intro and runs it frame by frame, one typed line at a time (see Play.Help).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Play.Begin();
		Console.WriteLine(Play.Help);
		Console.WriteLine(Play.Screen());
		string line;
		while (!EngineHost.QuitCalled && (line = Console.ReadLine()) != null) {
			try { Console.WriteLine(Play.Do(line)); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
		if (!EngineHost.QuitCalled) Application.Quit();
	}
}
