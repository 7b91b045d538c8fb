// Runs the game as the start joins it: each test gets fresh preferences, database, phone and accounts, then
// begins at the intro and plays typed lines (see Play).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using SimpleSQL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(dir);
		PlayerPrefs.FilePath = Path.Combine(dir, "playerprefs.txt");
		PlayerPrefs.Reload();
		SimpleSQLManager.DatabasePath = Path.Combine(dir, "Database.db");
		Phone.OperatorName = Phone.CountryIso = "";
		Phone.SentSMS.Clear();
		FB.Reset();
		GameSparks.Core.GameSparksServer.FilePath = Path.Combine(dir, "gamesparks.txt");
		GameSparks.Core.GameSparksServer.Reset();
		Application.OpenedURLs.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		I2.Loc.LocalizationManager.CurrentLanguage = "English (United States)";
		GoogleMobileAd.OnclickAD = false;
		Play.Begin();
	}

	public void Dispose()
	{
		string[] errors = EngineHost.Errors.ToArray();
		EngineHost.Reset();
		Directory.Delete(dir, true);
		Assert.Empty(errors);
	}

	/// <summary>Plays the lines and returns the screen after the last.</summary>
	protected string Do(params string[] lines)
	{
		string screen = null;
		foreach (string line in lines) screen = Play.Do(line);
		return screen;
	}

	protected void ToMenu() { Do("wait 8"); }

	/// <summary>The turret hits the player (40), who gets up again.</summary>
	protected void Hit(int times)
	{
		for (int i = 0; i < times; i++) Do("meet Chong3", "wait 1", "event player Standed");
	}

	/// <summary>Into level 1 from the menu, the help already seen.</summary>
	protected void ToLevel()
	{
		PlayerPrefs.SetInt("Help", 1);
		ToMenu();
		Do("click UIRoot PlayOnClick", "wait 0.1");
	}

	/// <summary>Into the saved level N by Continue, the help already seen.</summary>
	protected void ToLevel(int n)
	{
		PlayerPrefs.SetInt("level", n);
		PlayerPrefs.SetInt("Help", 1);
		ToMenu();
		Do("click UIRoot ContinueOnClick", "wait 0.1");
	}

	/// <summary>Puts the player dx from the named object, on its line.</summary>
	protected static void Near(string name, float dx = -1)
	{
		Player.transform.position = Find(name).transform.position + new Vector3(dx, 0, 0);
	}

	protected static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Shown(string name) { GameObject go = GameObject.Find(name); return go != null && go.GetComponent<UISprite>().enabled; }
	protected static string Text(GameObject go) { return go.GetComponent<UILabel>().text; }
	protected static PlayerController Player { get { return Get<PlayerController>("player"); } }
	protected static LV1ButtonController Ui { get { return Get<LV1ButtonController>("UIRoot"); } }
	protected static StartController Menu { get { return Get<StartController>("UIRoot"); } }
}
