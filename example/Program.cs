// Starts the game: loads the intro and runs it frame by frame, one typed line at a time (see Play.Help).
// The stand-ins' settings come from the environment: GAME_OPERATOR and GAME_COUNTRY for the phone's SIM,
// GAME_FB_ID, GAME_FB_NAME and GAME_FB_FRIENDS (comma-separated ids) for the one local Facebook account.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Phone.OperatorName = Setting("GAME_OPERATOR") ?? "";
		Phone.CountryIso = Setting("GAME_COUNTRY") ?? "";
		FB.LocalUserId = Setting("GAME_FB_ID");
		FB.LocalUserName = Setting("GAME_FB_NAME");
		FB.FriendsToPick = (Setting("GAME_FB_FRIENDS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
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

	static string Setting(string name) { return Environment.GetEnvironmentVariable(name); }
}
