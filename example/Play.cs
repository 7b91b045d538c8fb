// The player's side of the start: turns typed lines into input, clicks and what the engine would report, and
// shows what the screen shows (the scene, the visible labels and sprites).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Play
{
	public const string Help = @"Lines the start takes:
  wait SECONDS                 let the game run
  key NAME [SECONDS]           hold a key (UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape, W, A, D, P)
                               or a touch button (Jump, Attack, Left, Right) for a frame or for SECONDS
  click OBJECT METHOD          press a button that calls METHOD on OBJECT (e.g. click UIRoot PlayOnClick)
  meet OBJECT [OTHER]          OBJECT meets the player (or OTHER): OnTriggerEnter2D both ways
  event OBJECT METHOD          an animation event that OBJECT's animations fire (e.g. event player Standed)
  ad                           click the ad on the screen
  quit                         quit the game";

	/// <summary>The lines the start knows, with the words each needs, its own name included.</summary>
	static readonly Dictionary<string, int> Words = new Dictionary<string, int> { { "wait", 2 }, { "key", 2 }, { "click", 3 }, { "event", 3 }, { "meet", 2 }, { "ad", 1 }, { "quit", 1 } };

	/// <summary>Loads the first scene, as the engine does when the game starts.</summary>
	public static void Begin()
	{
		Scenes.Register();
		EngineHost.Reset();
		EngineHost.LoadScene("intro");
		EngineHost.Step();
	}

	/// <summary>Carries out one typed line and returns what the screen then shows.</summary>
	public static string Do(string line)
	{
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (w.Length == 0) return Screen();
		int number = w[0] == "wait" ? 1 : w[0] == "key" ? 2 : 0;
		if (!Words.TryGetValue(w[0], out int needs) || w.Length < needs || number > 0 && w.Length > number
			&& !float.TryParse(w[number], NumberStyles.Float, CultureInfo.InvariantCulture, out _))
			return "unknown line: " + line + "\n" + Help;
		string scene = EngineHost.SceneName;
		switch (w[0]) {
		case "wait": EngineHost.Wait(Seconds(w, 1)); break;
		case "key":
			Input.Set(w[1], true);
			EngineHost.Step();
			if (w.Length > 2) EngineHost.Wait(Seconds(w, 2));
			Input.Set(w[1], false);
			EngineHost.Step();
			break;
		case "click": Send(w, "button", x => x.Buttons); break;
		case "event": Send(w, "animation event", x => x.Events); break;
		case "ad":
			if (!SA_Singleton<UM_AdManager>.instance.Click()) return "no ad is on the screen";
			EngineHost.Step();
			break;
		case "meet": Meet(Find(w[1]), Find(w.Length > 2 ? w[2] : "player")); EngineHost.Step(); break;
		case "quit": Application.Quit(); break;
		}
		if (scene != EngineHost.SceneName) EngineHost.Step();
		return Screen();
	}

	static float Seconds(string[] w, int i) { return float.Parse(w[i], CultureInfo.InvariantCulture); }

	/// <summary>Sends OBJECT the METHOD of a line, if the scene wires it to OBJECT as that kind of input.</summary>
	static void Send(string[] w, string kind, Func<Wiring, List<string>> wired)
	{
		GameObject go = Find(w[1]);
		Wiring wiring = go.GetComponent<Wiring>();
		if (wiring == null || !wired(wiring).Contains(w[2])) throw new ArgumentException("no " + kind + " of " + w[1] + " calls " + w[2]);
		go.SendMessage(w[2]);
		EngineHost.Step();
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");
		if (go == null) throw new ArgumentException("nothing named " + name + " is on the screen");
		return go;
	}

	/// <summary>Each object of one side with an enabled collider meets each of the other's, as the physics engine
	/// reports it: nothing where one side has no enabled collider.</summary>
	public static void Meet(GameObject a, GameObject b)
	{
		Collider2D[] ca = Touching(a), cb = Touching(b);
		if (ca.Length == 0 || cb.Length == 0) return;
		foreach (Collider2D c in cb) if (a) a.SendMessage("OnTriggerEnter2D", c);
		foreach (Collider2D c in ca) if (b) b.SendMessage("OnTriggerEnter2D", c);
	}

	static Collider2D[] Touching(GameObject go)
	{
		return go.GetComponentsInChildren<Collider2D>().Where(c => c.enabled).GroupBy(c => c.gameObject).Select(g => g.First()).ToArray();
	}

	/// <summary>The scene's name, whether time stands still, and the visible sprites and labels.</summary>
	public static string Screen()
	{
		List<string> lines = new List<string>();
		lines.Add("[" + EngineHost.SceneName + (Time.timeScale == 0 ? ", paused" : "") + (EngineHost.QuitCalled ? ", quit" : "") + "]");
		GameObject[] all = OnScreen().Where(go => go.activeInHierarchy).ToArray();
		string shown = string.Join(", ", all.Where(go => go.GetComponent<UISprite>() != null && go.GetComponent<UISprite>().enabled).Select(go => go.name));
		if (shown != "") lines.Add("shown: " + shown);
		foreach (GameObject go in all) {
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null) lines.Add(go.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) lines.Add(go.name + ": " + label.text);
		}
		return string.Join("\n", lines);
	}

	static IEnumerable<GameObject> OnScreen()
	{
		return EngineHost.Roots().SelectMany(Tree);
	}

	static IEnumerable<GameObject> Tree(GameObject go)
	{
		yield return go;
		// what hangs from a widget that is switched off (a closed panel) is not drawn
		UIWidget[] widgets = go.GetComponents<UIWidget>();
		if (widgets.Length > 0 && widgets.All(w => !w.enabled)) yield break;
		foreach (Transform t in go.transform) foreach (GameObject c in Tree(t.gameObject)) yield return c;
	}
}
