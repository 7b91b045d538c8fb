// The engine's part of the game's scenes: each builder makes, in code, the objects that src/ finds by name or tag
// and wires their public fields, their buttons and their animation events as the engine's inspector would. The art
// is blank; the positions are a plain layout along one ground line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using SimpleSQL;

/// <summary>What the inspector wires to an object: the handlers that its buttons call and the events that its
/// animations fire.</summary>
public class Wiring : MonoBehaviour
{
	/// <summary>
	/// Play.Send reads these lists: a "click" line must name a handler in Buttons and an "event"
	/// line one in Events, or it throws before SendMessage. The Buttons and Fires extensions below
	/// append to them, so repeated calls add to the same lists.
	/// </summary>
	public readonly List<string> Buttons = new List<string>(), Events = new List<string>();
}

/// <summary>
/// The builders share static fields. Common fills player, ngui, controls, smsManager, sound and db
/// each time a scene is built. StartMenu, Level, FacebookManager and Camera then read those fields,
/// so Common has to run first in a scene's builder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Ground, the ground pieces and rockFly go on this layer. The masks handed to the player,
	/// rocks and enemies are 1 &lt;&lt; 8 = 256, so their ground checks match only objects on layer
	/// 8. The player itself sits on layer 9.
	/// </summary>
	const int GroundLayer = 8;

	/// <summary>
	/// Register builds the two unlock prefabs once and maps the five scene names to builders. The
	/// level lambdas capture their number, so "lv2" runs Level(2).
	/// </summary>
	public static void Register()
	{
		// The level unlocks: objects outside the scenes that every scene's UIRoot refers to, as the inspector does.
		unlock2 = Prefab("getLevel2", go => Add<unlockLV>(go));
		// These are kept in static fields so that Common can hand the same two prefabs to every
		// scene's LV1ButtonController.
		unlock3 = Prefab("getLevel3", go => Add<unlockLV>(go));
		EngineHost.RegisterScene("intro", Intro);
		EngineHost.RegisterScene("startGame", StartMenu);
		EngineHost.RegisterScene("lv1", () => Level(1));
		EngineHost.RegisterScene("lv2", () => Level(2));
		EngineHost.RegisterScene("lv3", () => Level(3));
	}

	// ---- making objects ----

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null)
	{
		// Obj makes a bare object and is the base of every other helper here.
		GameObject go = new GameObject(name);
		// Parenting comes before localPosition, so x and y are measured from the parent. Without a
		// parent they are world coordinates.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		// The tag is set only when one is given, so untagged objects keep the engine's default
		// tag.
		if (tag != null) go.tag = tag;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	/// <summary>A widget as the UI holds them: a sprite (hidden until the code shows it) and a label.</summary>
	static GameObject W(string name, GameObject parent = null, bool active = true)
	{
		// Play.Screen lists only objects that are active in the hierarchy and have an enabled
		// UISprite. It prints a label only when the label is enabled and has text.
		GameObject go = Obj(name, parent);
		// The sprite starts off, so a plain widget never appears under "shown" until Show or the
		// game's code enables it.
		Add<UISprite>(go).enabled = false;
		Add<UILabel>(go);
		// This is switched last, after the components are added. An inactive widget hides itself
		// and everything parented under it from Play.Screen.
		go.SetActive(active);
		return go;
	}

	/// <summary>A widget that the code shows by switching its object on: its sprite is on.</summary>
	static GameObject Show(GameObject go)
	{
		// This turns on only the sprite, not the object. A widget made inactive and then shown
		// appears on the screen once the game's code activates it.
		go.GetComponent<UISprite>().enabled = true;
		return go;
	}

	static GameObject[] Ws(string name, GameObject parent, int count, bool active = true)
	{
		// Names carry their index, so Ws("bg", go, 3) makes bg0, bg1 and bg2. Each is a W widget
		// with the same parent and active state.
		return Enumerable.Range(0, count).Select(i => W(name + i, parent, active)).ToArray();
	}

	static T Box<T>(GameObject go, float w, float h, bool trigger, bool on = true) where T : Collider2D, new()
	{
		T c = Add<T>(go);
		c.size = new Vector2(w, h);
		c.isTrigger = trigger;
		// With on false the collider starts disabled. Play.Meet's Touching skips disabled
		// colliders, so meeting such an object reports nothing for it.
		c.enabled = on;
		return c;
	}

	static Rigidbody2D Body(GameObject go, float mass = 1, float gravity = 1)
	{
		Rigidbody2D rb = Add<Rigidbody2D>(go);
		rb.mass = mass;
		// A gravity of 0 (the camera, projectiles and floating rocks) keeps the body from falling.
		// Level bodies use 4.
		rb.gravityScale = gravity;
		return rb;
	}

	static GameObject Ground(string name, float x, float y, float width, string tag = null, GameObject parent = null)
	{
		GameObject go = Obj(name, parent, x, y, tag);
		go.layer = GroundLayer;
		// Ground is solid (not a trigger), one unit high and width units wide, on the ground
		// layer.
		Box<BoxCollider2D>(go, width, 1, false);
		return go;
	}

	/// <summary>A trigger the player meets: a named or tagged box.</summary>
	static GameObject Spot(string name, float x, float y = 1, string tag = null)
	{
		GameObject go = Obj(name, null, x, y, tag);
		// The 1×2 trigger matches the player's body box, and the default y of 1 matches the
		// player's start height.
		Box<BoxCollider2D>(go, 1, 2, true);
		return go;
	}

	/// <summary>
	/// This passes the builder to EngineHost.Prefab under the given name.
	/// </summary>
	static GameObject Prefab(string name, Action<GameObject> build) { return EngineHost.Prefab(name, build); }

	static Sprite Art(string name) { return new Sprite { name = name }; }

	static GameObject BloodPrefab() { return Prefab("Blood", go => Add<Blood>(go)); }

	/// <summary>
	/// db is set by Common and read later by StartMenu for the dbManager.
	/// </summary>
	static SimpleSQLManager db;
	/// <summary>
	/// unlock2 and unlock3 are set once in Register. The others are replaced each time Common runs.
	/// </summary>
	static GameObject player, ngui, controls, smsManager, sound, unlock2, unlock3;

	// ---- scenes ----

	static void Intro()
	{
		GameObject go = Obj("Intro");
		Introduct intro = Add<Introduct>(go);
		intro.bg = Ws("bg", go, 3);
		// Only the first of the three backgrounds shows, so the intro screen lists bg0 under
		// "shown".
		intro.bg[0].GetComponent<UISprite>().enabled = true;
		Add<Pauser>(Obj("Pauser"));
	}

	static void StartMenu()
	{
		// With false, the GameController and its box are disabled, the PlayerController is
		// disabled and the player gets no Rigidbody, so the hero stands still in the menu.
		Common(false);
		// The menu's handlers go on the same UIRoot as LV1ButtonController. Both handler lists end
		// up in one Wiring, and "click UIRoot PlayOnClick" passes Play.Send's check.
		GameObject root = ngui;
		StartController sc = Add<StartController>(root);
		root.Buttons("PlayOnClick", "ContinueOnClick", "thoatGame", "vietnamese", "english", "OnClickFacebook", "OnCickThoatFB",
			"chonLV1", "chonLV2", "chonLV3", "noChonLV", "huyIAP2", "yesChonLV2", "yesChonLV2IAP", "yesChonLV3", "yesChonLV3IAP", "lvSMS", "lvIAP",
			"chonLV", "thoatChonLV", "OnClickHuongDan", "OnclickThoatHuongDan");
		sc.chonLevel = Ws("chonLevel", root, 4);
		// chonLevel0 also gets a texture, which starts off.
		Add<UITexture>(sc.chonLevel[0]).enabled = false;
		sc.huongdan = Ws("huongdan", root, 3);
		GameObject popup = W("popUpChonLv2", root, false);
		sc.popUpChonLv = new GameObject[9];
		// Index 2 is the container popUpChonLv2, which starts inactive. The other eight hang under
		// it and are active except 0 and 5, so they appear only once the container is switched on,
		// and 0 and 5 also need their own switch.
		for (int i = 0; i < 9; i++) sc.popUpChonLv[i] = i == 2 ? popup : W("popUpChonLv" + i, popup, i != 0 && i != 5);
		GameObject eng = Show(W("popupLVENG0", root, false));
		sc.popupLVENG = new GameObject[6];
		// Index 0 is the inactive container with its sprite on. Entries 1 and 2 sit under the root
		// and start inactive. Entries 3 and 4 sit under the root and start active. Entry 5 hangs
		// under the container and starts active (i > 2).
		for (int i = 0; i < 6; i++) sc.popupLVENG[i] = i == 0 ? eng : W("popupLVENG" + i, i == 5 ? eng : root, i > 2);
		Show(sc.popupLVENG[1]); Show(sc.popupLVENG[2]);
		Add<AudioSource>(root);

		Obj("Play", root);
		// "click Replay OnPress" reaches the replayButton component added here.
		Add<replayButton>(Obj("Replay", root).Buttons("OnPress"));
		Add<playButton>(Obj("PlayButton", root));
		GameObject lang = W("LanguageSprite", root);
		LanguageSprite ls = Add<LanguageSprite>(lang);
		ls.normalVI = Art("title_vi"); ls.normalEN = Art("title_en");
		GameObject button = Obj("LanguageButton", root);
		Add<UIButton>(button);
		DFTImageButton dft = Add<DFTImageButton>(button);
		dft.normalVI = Art("button_vi"); dft.hoverVI = Art("button_vi_hover"); dft.pressVI = Art("button_vi_press"); dft.disableVI = Art("button_vi_off");
		dft.normalEN = Art("button_en"); dft.hoverEN = Art("button_en_hover"); dft.pressEN = Art("button_en_press"); dft.disableEN = Art("button_en_off");
		GameObject logo = Obj("Logo", root);
		Add<SpriteRenderer>(logo).sprite = Art("logo");
		dortalorSpriteImage dsi = Add<dortalorSpriteImage>(logo);
		dsi.normalVI = Art("logo_vi"); dsi.normalEN = Art("logo_en");
		GameObject frame = W("Frame", root);
		Add<UIWidget>(frame);
		Add<wid>(frame);
		GameObject volume = Obj("Volume", root);
		// The screen prints this slider as "Volume: 0.50" until SliderValueChanged or the game's
		// code moves it.
		Add<UISlider>(volume).value = 0.5f;
		SliderController slider = Add<SliderController>(volume.Buttons("SliderValueChanged"));
		slider.background = W("VolumeBackground", volume);
		slider.background.GetComponent<UISprite>().SetDimensions(1200, 20);
		slider.thumb = W("VolumeThumb", volume);

		StartGame sg = Add<StartGame>(Obj("StartGame"));
		// smsManager is the SMSManager object that Common made for this scene.
		sg.ngui = root; sg.SMSManager = smsManager;
		FacebookManager();
		Add<loginFBonStart>(Obj("loginFBonStart").Buttons("setInit", "setInitShare", "autoShare", "push")).ngui = root;
		Add<InitSignal>(Obj("OneSignal"));

		// The leaderboard hangs under the Facebook panel's frame. When the frame's sprite, label
		// and texture are all off, Play.Tree treats it as a closed panel and leaves the
		// leaderboard off the screen.
		Leaderboard board = Add<Leaderboard>(Obj("Leaderboard", FacebookPanel()).Buttons("GetLeaderboard"));
		board.leaderboardGrid = Add<UIGrid>(Obj("LeaderboardGrid", board.gameObject));
		// Each leaderboard entry built from this prefab carries Rank, UserName and Score labels as
		// children.
		board.LeaderboardEntryPrefab = Prefab("LeaderboardEntry", go => {
			Add<LeaderboardEntry>(go);
			foreach (string label in new[] { "Rank", "UserName", "Score" }) Add<UILabel>(Obj(label, go));
		});
		Add<dbManager>(Obj("dbManager")).db = db;
	}

	/// <summary>What the start menu and the levels share: the database, sounds, the player, the UI root with its
	/// button handler, the phone's SMS billing, the store, the ads.</summary>
	static void Common(bool level)
	{
		// its box (solid until the player reaches a "checkpoint") stands behind the player's start
		GameObject gc = Obj("GameController", null, -3, 1);
		// The database component lives on the GameController object, and the same instance is
		// handed to GameController here and to dbManager in the menu.
		db = Add<SimpleSQLManager>(gc);
		GameController game = Add<GameController>(gc);
		game.db = db;
		game.enabled = level;
		// The box is solid and enabled only in levels, standing at x -3 behind the player's start
		// at x 0.
		Box<BoxCollider2D>(gc, 1, 1, false, level);

		sound = Obj("SoundManager");
		Sounds sounds = Add<Sounds>(sound);
		// Every public AudioSource field of Sounds gets its own AudioSource on SoundManager, so
		// new fields of that type are filled without a change here.
		foreach (FieldInfo f in typeof(Sounds).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			f.SetValue(sounds, Add<AudioSource>(sound));

		ngui = Obj("UIRoot");
		controls = Obj("Controls", ngui);
		Add<TouchController>(controls);
		// The player is made after ngui and controls because MakePlayer stores both in the
		// PlayerController.
		player = MakePlayer(level);
		LV1ButtonController lv = Add<LV1ButtonController>(ngui.Buttons("SoundOnClick", "MuteOnClick", "clickMoreGames", "ShareFacebook",
			"ClickShareFB", "clickFacebook", "FreeOnclick"));
		Add<AudioSource>(ngui);
		lv.Player = player;
		lv.control = controls;
		// This makes free0 to free3, each with an ItemFree, under the UIRoot.
		lv.free = Enumerable.Range(0, 4).Select(i => { GameObject go = Obj("free" + i, ngui); Add<ItemFree>(go); return go; }).ToArray();
		lv.listButton = Ws("listButton", ngui, 3);
		lv.getLevel2 = unlock2;
		lv.getLevel3 = unlock3;
		GameObject fbPanel = Obj("FacebookPanel", ngui);
		// highscore10 is the Facebook panel's frame.
		lv.highscore = Ws("highscore", fbPanel, 11);
		// The frame gets a disabled texture. With its label also switched off (next line) and the
		// W sprite off, all its widgets are disabled.
		Add<UITexture>(lv.highscore[10]).enabled = false;
		lv.highscore[10].GetComponent<UILabel>().enabled = false;
		lv.highscore[0].GetComponent<UILabel>().enabled = false;
		lv.highscore[1].GetComponent<UILabel>().enabled = false;
		// Sixteen screen buttons, ScreenButton0 to ScreenButton15, hang under Controls rather than
		// the UIRoot.
		lv.ScreenButton = Ws("ScreenButton", controls, 16);
		lv.chonLVbuttonSMSIAP = Ws("chonLVbuttonSMSIAP", ngui, 12);
		lv.choilaiLVbuttonSMSIAP = Ws("choilaiLVbuttonSMSIAP", ngui, 6);
		lv.LVSMSIAP = Ws("LVSMSIAP", ngui, 8);
		// fiveStars starts inactive with its sprite on. Its label child shows only once fiveStars
		// is activated.
		lv.fiveStars = Show(W("fiveStars", ngui, false));
		lv.fiveStarLabel = W("fiveStarLabel", lv.fiveStars);
		W("Mute", ngui); W("OnSound", ngui);

		smsManager = Obj("SMSManager");
		SMSManager sms = Add<SMSManager>(smsManager.Buttons("thoatNotSend"));
		// The SMS manager's country code and operator name start empty here, whatever the
		// environment holds.
		sms.UIROOTStart = ngui; sms.player = player; sms.Countrycode = ""; sms.OperatorName = "";
		sms.PopUpNotSendSMS = W("PopUpNotSendSMS", ngui, false);
		lv.SMSManager = smsManager;
		InApp store = Add<InApp>(Obj("InApp"));
		store.UIROOTStart = ngui; store.player = player;
		Add<StartAmob>(Obj("Admob"));
	}

	/// <summary>The Facebook panel's picture frame, which the menu's Facebook button shows and its close button hides.</summary>
	static GameObject FacebookPanel() { return ngui.GetComponent<LV1ButtonController>().highscore[10]; }

	/// <summary>
	/// Both the menu and the levels call this. It needs Common's ngui and panel. It returns
	/// fbManager so that Level can add ShareAndInvite and more handlers to the same Wiring, which
	/// Wire reuses.
	/// </summary>
	static GameObject FacebookManager()
	{
		GameObject fb = Obj("fbManager").Buttons("setInit");
		Loginfacebook login = Add<Loginfacebook>(fb);
		login.ngui = ngui;
		login.Container_fb = W("Container_fb", ngui);
		// RefreshLb starts inactive, while Container_fb is active.
		login.RefreshLb = W("RefreshLb", ngui, false);
		login.profilepic = Add<UITexture>(Obj("ProfilePicture", FacebookPanel()));
		login.UserName = Add<UILabel>(Obj("UserName", FacebookPanel()));
		login.HighScore = Add<UILabel>(Obj("HighScore", FacebookPanel()));
		return fb;
	}

	/// <summary>The hero and its 17 children, in the order PlayerController.getChild reads them.</summary>
	static GameObject MakePlayer(bool level)
	{
		GameObject p = Obj("player", null, 0, 1, "player");
		// This overrides the local position from Obj, putting the player at z -10.
		p.transform.position = new Vector3(0, 1, -10);
		p.layer = 9;
		PlayerController pc = Add<PlayerController>(p);
		pc.enabled = level;
		Add<Animator>(p);
		Box<BoxCollider2D>(p, 1, 2, false);
		// The player gets a body (mass 2, gravity 4) only in levels.
		if (level) Body(p, 2, 4);
		Add<SpringJoint2D>(p);
		string[] names = { "groundCheck", "thump1", "thump2", "kick1", "kick2", "kickJump", "nem", "head", "sitBox", "standCircle",
			"leg", "sitCircle", "effectDame", "effectDefend", "effectInvi", "feet", "invincible" };
		// The children keep the order of names, so c[i] is names[i]. For example, c[6] is "nem"
		// and c[16] is "invincible".
		GameObject[] c = names.Select(n => Obj(n, p)).ToArray();
		c[0].transform.localPosition = new Vector3(0, -1, 0);
		// The attack hitboxes start disabled, so a meet line finds no collider on them until the
		// game's code enables one.
		foreach (int i in new[] { 1, 2 }) { Box<EdgeCollider2D>(c[i], 1.5f, 1, true, false); c[i].tag = "thump"; }
		foreach (int i in new[] { 3, 4, 5 }) { Box<EdgeCollider2D>(c[i], 1.5f, 1, true, false); c[i].tag = "kick"; }
		c[6].transform.localPosition = new Vector3(1, 1, 0);
		Box<BoxCollider2D>(c[7], 1, 0.3f, true); c[7].tag = "headPlayer"; c[7].transform.localPosition = new Vector3(0, 1, 0);
		Box<BoxCollider2D>(c[8], 1, 1, false, false);
		Box<CircleCollider2D>(c[9], 1, 1, false);
		Box<BoxCollider2D>(c[10], 1, 0.3f, true); c[10].tag = "legPlayer"; c[10].transform.localPosition = new Vector3(0, -1, 0);
		Box<CircleCollider2D>(c[11], 1, 1, false, false);
		// effectDame, effectDefend and effectInvi start inactive and are handed to pc.effect in
		// that order.
		for (int i = 12; i < 15; i++) c[i].SetActive(false);
		Box<CircleCollider2D>(c[15], 1, 1, false); c[15].transform.localPosition = new Vector3(0, -0.5f, 0);
		Box<EdgeCollider2D>(c[16], 2, 2, true, false); c[16].tag = "Invicible";
		pc.groundCheck = c[0].transform;
		pc.nem = c[6].transform;
		pc.effect = new[] { c[12], c[13], c[14] };
		// 1 << 8 = 256.
		pc.whatIsGround = 1 << GroundLayer;
		pc.controll = controls;
		pc.Ngui = ngui;
		return p;
	}

	static void Level(int n)
	{
		// Common(true) builds an enabled GameController and a player with a body. The Buttons call
		// below adds the level handlers to the same UIRoot Wiring that already holds
		// LV1ButtonController's handlers.
		Common(true);
		ngui.Buttons("BoQuaOnClick", "ThoatOnClick", "pause", "tatManHinhPause", "ChoiLaiOnClick", "ChoiLaiKhiPauseOnClick", "ChoiLaiKhiWinOnClick",
			"ChoiLaiSMSOnClick", "clickYesChoiLaiSMS", "clickNoChoiLaiSMS", "setHoiMauSMSIsTrue", "setDefendIsTrue", "setInviIsTrue", "setDameIsTrue",
			"hoimauSMSOnclick", "defendOnclick", "inviOnclick", "dameOnclick", "freeDame", "mauClickNoSMS", "defendClickNoSMS", "inviClickNoSMS",
			"dameClickNoSMS", "clickNoAdmob", "clickButtonSMS", "clickButtonIAP", "clickButtonChoilaiSMS", "clickButtonChoilaiIAP", "ClickTabInviteSMS",
			"ClickTabInviteIAP", "muaHoimau", "muaHoimauIAP", "muaInvi", "muaInviIAP", "muaDefend", "muaDefendIAP", "muaDame", "muaDameIAP", "muaChoiLai",
			"muaChoiLaiIAP", "muaHoimauPOPUP", "muaHoimauPOPUPIAP", "Rate5Stars", "huyRate5stars");
		// These are the events that "event player NAME" accepts, for example "event player
		// Standed".
		player.Buttons("ClickHuyInvite").Fires("KeepRock", "Man", "Thumped1", "Thumped2", "Kicked1", "Kicked2", "kickedJump", "Standed", "Standed2");
		// This finds by name the GameController that Common just built for this level.
		GameController game = GameObject.Find("GameController").GetComponent<GameController>();
		PlayerController pc = player.GetComponent<PlayerController>();
		LV1ButtonController lv = ngui.GetComponent<LV1ButtonController>();
		game.pl = player; game.control = controls; game.Ngui = ngui;
		game.pause = Ws("pause", ngui, 2);
		// The label's name carries the level number, for example LevelLabel2 in lv2.
		game.labelLevel = W("LevelLabel" + n, ngui);

		GameObject hud = Obj("HUD", ngui);
		Add<UILabel>(Obj("LabelMang", hud));
		Add<UILabel>(Obj("LabelGold", hud));
		GameObject bar = Obj("Progress Bar", hud);
		Add<UISlider>(bar);
		pc.Lives = Ws("Life", hud, 5);
		Healthbar health = Add<Healthbar>(Obj("Healthbar", hud));
		// All four bars share one 20×20 texture.
		health.staminaBar = health.backgroundBar = health.live = health.liveBG = new Texture2D(20, 20);
		GameObject mute = W("mute", hud), play = W("playSound", hud);
		Add<btMute>(mute.Buttons("OnClick")); Add<btPlaySound>(play.Buttons("OnClick"));

		pc.rock = Prefab("Rock", go => Rock(go));
		pc.blood = BloodPrefab();
		pc.IconPlayerDie = Ws("IconPlayerDie", ngui, 4);
		pc.bossXuatHien = Ws("bossXuatHien", ngui, 3);
		pc.quaBai = Ws("quaBai", ngui, 2);
		pc.quaBai[1].GetComponent<UILabel>().enabled = false;
		pc.checkpoints = Ws("checkpointSign", ngui, 2);
		GameObject popup = W("PopUpSMS0", ngui, false);
		pc.PopUpSMS = new GameObject[19];
		// Index 0 is the inactive container. Entries 1 to 16 hang under it, and 17 and 18 under
		// the UIRoot. All are active except 9 and 11.
		for (int i = 0; i < 19; i++) pc.PopUpSMS[i] = i == 0 ? popup : W("PopUpSMS" + i, i < 17 ? popup : ngui, i != 9 && i != 11);
		// LVADIAP0 to LVADIAP12 hang under the PopUpSMS container, so they show only with it.
		lv.LVADIAP = Ws("LVADIAP", popup, 13);
		pc.MainCamera = Camera(n);
		GameObject respawn = W("PopUpChoiLaiSMS3", ngui, false);
		pc.PopUpChoiLaiSMS = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			bool inside = i == 1 || i == 4 || i == 5 || i == 6 || i == 7;
			// Index 3 is the inactive container. Entries 0 and 2 sit under the UIRoot and start
			// active. Entries 1, 4, 5 and 6 sit inside it inactive, and 7 sits inside it active.
			pc.PopUpChoiLaiSMS[i] = i == 3 ? respawn : W("PopUpChoiLaiSMS" + i, inside ? respawn : ngui, !inside || i == 7);
		}
		GameObject invite = W("popUpInvite0", ngui, false);
		pc.popUpInvite = new GameObject[8];
		// All seven invite entries start active but show only once the inactive popUpInvite0 is
		// switched on.
		for (int i = 0; i < 8; i++) pc.popUpInvite[i] = i == 0 ? invite : W("popUpInvite" + i, invite);
		GameObject win = Obj("WinScreen", ngui);
		pc.chienThang = Ws("chienThang", win, 3);
		pc.chienThang[2].GetComponent<UILabel>().enabled = false;
		pc.goldEfect = W("goldEffect", hud);
		Add<TweenAlpha>(pc.goldEfect); Add<TweenScale>(pc.goldEfect);
		pc.PopupAdmob = W("PopupAdmob", ngui, false);

		help_manager help = Add<help_manager>(Obj("Help", ngui).Buttons("next1", "next2", "thoat", "back2", "back3", "Hien", "NotHien"));
		help.ngui = ngui; help.control = controls;
		GameObject panel = W("huongdan0", ngui, false);
		help.huongdan = new GameObject[10];
		// Index 0 is the inactive container. Entries 4, 6, 7, 8 and 9 start active and 1, 2, 3 and
		// 5 inactive. The next line turns on sprites for 0 to 5 only.
		for (int i = 0; i < 10; i++) help.huongdan[i] = i == 0 ? panel : W("huongdan" + i, panel, i > 5 || i == 4);
		for (int i = 0; i < 6; i++) Show(help.huongdan[i]);

		GameObject fb = FacebookManager();
		// The ShareAndInvite handlers join setInit in the one Wiring of this fbManager.
		ShareAndInvite share = Add<ShareAndInvite>(fb.Buttons("Onclick_sharegame", "Onclick_Invite", "Onclick_sharescore", "autoShare"));
		share.fbManager = fb; share.ngui = ngui; share.player = player; share.control = controls;
		share.soundManager = sound.GetComponent<Sounds>();

		GameObject bg = Obj("Background", null, 0, 5);
		Add<background>(bg);
		// The main ground is 540 wide around x 240, so it runs under the start, the spots and the
		// bosses.
		Ground("Ground", 240, -0.5f, 540);
		// The spot is widened to 1000×1 at y -8, a trigger far below the ground.
		Spot("wallDiePlayer", 0, -8, "wallDiePlayer").GetComponent<BoxCollider2D>().size = new Vector2(1000, 1);
		Spot("Checkpoint", 12, 1, "Checkpoint");
		Spot("diemKiemTraHetLv", 250);
		Spot("gold10", 3, 1, "gold10").AddComponent<gold10>();
		Spot("gold50", 4, 1, "gold50").AddComponent<gold50>();
		Spot("gold100", 5, 1, "gold100").AddComponent<gold100>();
		Spot("itemMang", 8, 1, "itemMang").AddComponent<Live>();
		// Any number other than 1 or 2 builds Level3.
		if (n == 1) Level1(); else if (n == 2) Level2(); else Level3();
	}

	static GameObject Camera(int level)
	{
		GameObject cam = Obj("Main Camera", null, 0, 1, "MainCamera");
		cam.transform.position = new Vector3(0, 1, -10);
		Add<Camera>(cam);
		// Gravity 0 keeps the camera's body in place instead of falling.
		Body(cam, 1, 0);
		Box<BoxCollider2D>(cam, 30, 20, true);
		UiCamera ui = Add<UiCamera>(cam);
		ui.player = player;
		// The camera trigger is a separate object with a box the same 30×20 size as the camera's.
		CameraCotroller cc = Add<CameraCotroller>(Obj("CameraTrigger", null, 0, 1));
		Box<BoxCollider2D>(cc.gameObject, 30, 20, true);
		cc.player = player;
		// The five pieces are 60 wide with centres 60 apart (30, 90, ... 270), so with boxes
		// centred on their positions they lie edge to edge from x 0 to 300.
		cc.ground1 = Prefab("ground1", go => GroundPiece(go, 30, "ground1"));
		cc.ground2 = Prefab("ground2", go => GroundPiece(go, 90, "ground2"));
		cc.ground3 = Prefab("ground3", go => GroundPiece(go, 150, "ground3"));
		cc.ground4 = Prefab("ground4", go => GroundPiece(go, 210, "ground4"));
		cc.ground5 = Prefab("ground5", go => GroundPiece(go, 270, "ground5"));
		cc.floor = Prefab("floor", go => { go.tag = "floor"; go.transform.position = new Vector3(100, -3, 0); Box<BoxCollider2D>(go, 20, 1, false); });
		cc.item = Prefab("itemMau", go => { go.transform.position = new Vector3(16, 1, 0); Pickup<Hp>(go, "itemMau"); });
		cc.weapon = Prefab("Rock", go => { go.transform.position = new Vector3(6, 1, 0); Rock(go); });
		cc.checkpoints = Ws("cameraCheckpoint", ngui, 2);
		return cam;
	}

	static void GroundPiece(GameObject go, float x, string tag)
	{
		go.tag = tag;
		go.layer = GroundLayer;
		go.transform.position = new Vector3(x, -0.5f, 0);
		Box<BoxCollider2D>(go, 60, 1, false);
	}

	static void Rock(GameObject go)
	{
		go.tag = "rock";
		// A rock is heavy (mass 5, gravity 3) and carries both a box and a circle, both solid.
		Body(go, 5, 3);
		Box<BoxCollider2D>(go, 1, 1, false);
		Box<CircleCollider2D>(go, 1, 1, false);
		RockController rc = Add<RockController>(go);
		// The rock's ground check sits half a unit below it and uses the same 256 mask as the
		// player.
		rc.groundCheck = Obj("rockGround", go, 0, -0.5f).transform;
		rc.whatIsGround = 1 << GroundLayer;
	}

	static void Pickup<T>(GameObject go, string tag) where T : MonoBehaviour, new()
	{
		go.tag = tag;
		Box<BoxCollider2D>(go, 1, 1, true);
		Add<T>(go);
	}

	/// <summary>An enemy: a body on the ground with an animator, its attack hitbox as child 0 (tagged as the player
	/// reads it), a ground check and the blood and gold it leaves.</summary>
	static GameObject Enemy<T>(string name, float x, string attackTag, Action<T, GameObject> wire = null) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name, null, x, 1);
		Add<Animator>(go);
		Box<BoxCollider2D>(go, 1, 2, false);
		Body(go, 2, 4);
		// The attack hitbox is child 0, one unit in front at local x -1. It carries the attack tag
		// and starts disabled.
		GameObject hit = Obj(name + "Attack", go, -1, 0, attackTag);
		Box<EdgeCollider2D>(hit, 1.5f, 1, true, false);
		GameObject check = Obj(name + "Ground", go, 0, -1);
		T e = Add<T>(go);
		// Fields are set by name through Set, so an enemy type without groundCheck, whatIsLayOut,
		// blood or gold simply keeps that field unset.
		Set(e, "groundCheck", check.transform);
		// The mask is cast to LayerMask so that FieldInfo.SetValue gets the field's own type.
		Set(e, "whatIsLayOut", (LayerMask)(1 << GroundLayer));
		Set(e, "blood", BloodPrefab());
		Set(e, "gold", Prefab("Gold50", g => Pickup<gold50>(g, "gold50")));
		if (wire != null) wire(e, go);
		return go;
	}

	/// <summary>Sets a public field the way the inspector does, converting a prefab to the component the field holds.</summary>
	static void Set(object target, string field, object value)
	{
		FieldInfo f = target.GetType().GetField(field);
		// A missing field is skipped without error.
		if (f == null) return;
		// For example, BloodPrefab() given to a field of type Blood stores the prefab's Blood
		// component. A GameObject field receives the object itself.
		if (value is GameObject && typeof(Component).IsAssignableFrom(f.FieldType)) value = ((GameObject)value).GetComponent(f.FieldType);
		f.SetValue(target, value);
	}

	static GameObject Projectile<T>(string name, string tag) where T : MonoBehaviour, new()
	{
		return Prefab(name, go => {
			go.tag = tag;
			// Projectiles have no gravity and a trigger box. danChong4 is the one whose gravity
			// Level2 sets to 1 afterwards.
			Body(go, 1, 0);
			Box<BoxCollider2D>(go, 0.5f, 0.5f, true);
			Add<T>(go);
		});
	}

	static void Level1()
	{
		Add<Smoke>(Obj("Smoke", null, 0, 2));
		Spot("checkpointBoss", 205, 1, "checkpointBoss");
		Spot("posBoss1XH", 200);
		Spot("DiemKiemTraGround1", 40);
		// These three ledges stay on the ground layer but are triggers, so bodies pass through
		// their boxes.
		Ground("1", 60, 3, 10).GetComponent<BoxCollider2D>().isTrigger = true;
		Ground("2", 80, 3, 10).GetComponent<BoxCollider2D>().isTrigger = true;
		Ground("3", 100, 3, 10).GetComponent<BoxCollider2D>().isTrigger = true;
		Add<groundTren>(Ground("groundTren", 20, 4, 6));
		Add<check5stars>(Spot("RateTrigger", 30).Buttons("huyPopup", "okPopup")).ngui = ngui;
		// The check5stars just added is found again by name to set its other fields.
		check5stars rate = GameObject.Find("RateTrigger").GetComponent<check5stars>();
		rate.player = player; rate.control = controls;
		// The array starts with null in slot 1, which the next line fills with a child of
		// popupshare0. That child shows only once popupshare0 is activated.
		rate.popupshare = new[] { Show(W("popupshare0", ngui, false)), null };
		rate.popupshare[1] = W("popupshare1", rate.popupshare[0]);
		Enemy<Zombie>("Zombie", 60, "zombie1").Tagged("zombie1");
		Enemy<Zombie2>("Zombie2", 64, "zombie2").Tagged("zombie2");
		Spot("pos4Zombie", 90);
		Enemy<Ninja1Controller>("Ninja1", 70, "ninja1", (e, go) => {
			go.Fires("Attack");
			e.posAttack = go.transform;
			e.knife = Projectile<KnifeController>("Knife", "knife");
			Add<rot>(e.knife);
		});
		Enemy<Ninja2Controller>("Ninja2", 80, "ninja2", (e, go) => {
			go.Fires("Attack", "Die");
			e.posAttack = go.transform;
			e.Arrow = Projectile<ArrowController>("Arrow", "arrow");
		});
		// the swordsman turns its box off while hit: a round body under it holds it on the ground
		Box<CircleCollider2D>(Enemy<EnemySword>("EnemySword", 100, "sword").Fires("StartAttack", "Attacked", "Hitted"), 2, 2, false);
		Enemy<BoxxingController>("Boxing", 120, "box").Fires("StartAttack", "Attacked", "Defend2", "Hitted");
		Enemy<BoxingIdle>("BoxingIdle", 140, "boxxingIdle").Fires("StartAttack", "Attacked", "Defend2", "Hitted");
		// The Chong spots get their Animator and controller after Spot has built the trigger box.
		GameObject chong1 = Spot("Chong1", 150, 1, "chong1").Fires("Idle");
		Add<Animator>(chong1); Add<Chong1Controller>(chong1);
		GameObject chong3 = Spot("Chong3", 155, 1, "chong3").Fires("Idle");
		Add<Animator>(chong3); Add<Chong3Controller>(chong3);
		// Boss1 gets a second gold prefab in gold100 besides the gold50 that Enemy sets.
		Enemy<Boss1>("Boss1", 215, "boss1At", (e, go) => e.gold100 = Prefab("Gold100", g => Pickup<gold100>(g, "gold100")))
			.Fires("StartAttack", "Attacked", "Hitted", "del");
		GameObject lift = Obj("rockFlyDoc", null, 230, 2);
		// The lift has no gravity and a solid 4×1 box.
		Body(lift, 5, 0); Box<BoxCollider2D>(lift, 4, 1, false);
		Add<rockFlyDoc>(lift);
		Spot("rockWall", 230, 10);
	}

	static void Level2()
	{
		GameObject fly = Obj("rockFly", null, 20, 1.3f, "rockFlyNgang");
		// Only this moving rock sits on the ground layer, so the ground checks count it as ground.
		// rockFly2 and rockDoc2 do not.
		fly.layer = GroundLayer;
		Body(fly, 5, 0); Box<BoxCollider2D>(fly, 4, 1, false);
		Add<rockFly>(fly);
		GameObject fly2 = Obj("rockFly2", null, 60, 2);
		Body(fly2, 5, 0); Box<BoxCollider2D>(fly2, 4, 1, false);
		Add<rockFly2>(fly2);
		GameObject doc = Obj("rockDoc2", null, 80, 2);
		Body(doc, 5, 0); Box<BoxCollider2D>(doc, 4, 1, false);
		Add<rockDoc2>(doc).speed = 10;
		Spot("rockWall", 40, 2);
		Chong4Controller c4 = Add<Chong4Controller>(Obj("Chong4", null, 130, 8));
		c4.goDan = Projectile<danChong>("danChong4", "chong4");
		c4.goDan.GetComponent<Rigidbody2D>().gravityScale = 1;
		c4.pos1 = Obj("pos1", c4.gameObject, -2).transform; c4.pos2 = Obj("pos2", c4.gameObject).transform; c4.pos3 = Obj("pos3", c4.gameObject, 2).transform;
		Chong5Controller c5 = Add<Chong5Controller>(Obj("Chong5", null, 160, 8));
		// Chong5 shares Chong4's projectile prefab, already switched to gravity 1.
		c5.goDan = c4.goDan; c5.pos2 = Obj("pos2", c5.gameObject).transform;
		Spot("posBoss2", 200);
		Enemy<BossHammer>("Boss_Hammmer", 215, "Hummer", (e, go) => {
			go.Fires("StartAttack", "Hitted", "Die", "Scream");
			e.posScream = go.transform;
			e.Tooth = Projectile<ToothController>("Tooth", "tooth");
		});
	}

	static void Level3()
	{
		// The x comes from the first letter's place in "234R": "2" → 40, "3" → 70, "4" → 100, and
		// "RespawnGround" ('R' at 3) → 130, all at y -2.
		foreach (string name in new[] { "2", "3", "4", "RespawnGround" }) Spot(name, 40 + 30 * "234R".IndexOf(name[0]), -2);
		player.GetComponent<PlayerController>().delGroundLevel3 = 1;
		// bg3 starts inactive and is handed to Backgroundlv3.
		GameObject bg3 = Obj("bg3"); bg3.SetActive(false);
		Add<Backgroundlv3>(Obj("Backgroundlv3")).bg3 = bg3;
		Box<CircleCollider2D>(Enemy<Ninja3>("Ninja3", 120, "ninja3").Fires("StartAttack", "Attacked", "Hitted", "Die", "Del"), 2, 2, false);
		Enemy<zombie3>("zombie3", 100, "zombie3").Tagged("zombie3");
		Spot("posChong", 190);
		GameObject chong2 = Spot("Chong2", 195, 1, "chong2").Fires("Idle2", "Attack");
		Add<Animator>(chong2); Add<Chong2Controller>(chong2);
		Obj("pos3Bos", null, 215, 1);
		GameObject boss = Obj("TrumCuoi", null, 220, 2).Fires("indan1", "shootSk2", "shootSk3", "shootSk4");
		// The final boss has a 2×3 trigger box and no body.
		Add<Animator>(boss); Box<BoxCollider2D>(boss, 2, 3, true);
		Trum t = Add<Trum>(boss);
		// This takes the Blood component directly instead of going through Set.
		t.blood = BloodPrefab().GetComponent<Blood>();
		// The spawned zombies get a tag, a solid box and a body through Enemy1, but none of
		// Enemy's children or fields.
		t.dan1 = Prefab("Zombie", go => { go.transform.position = new Vector3(210, 1, 0); Enemy1(go, "zombie1"); Add<Zombie>(go); });
		t.dan11 = Prefab("Zombie2", go => { go.transform.position = new Vector3(212, 1, 0); Enemy1(go, "zombie2"); Add<Zombie2>(go); });
		t.dan2 = Projectile<dan_sk3>("dan_sk3", "dansk2");
		t.dan3 = Projectile<dan_sk2>("dan_sk2", "dansk3");
		t.dan4 = Projectile<dan_sk4>("dan_sk4", "dansk4");
		t.Win = Prefab("IconWin", go => Box<BoxCollider2D>(go, 1, 1, true)).Tagged("iconwin");
		// The four shot points stand two units to the boss's left, stepping up one unit each from
		// y 0 to y 3.
		t.posDan1 = Obj("posDan1", boss, -2).transform; t.posDan2 = Obj("posDan2", boss, -2, 1).transform;
		t.posDan3 = Obj("posDan3", boss, -2, 2).transform; t.posDan4 = Obj("posDan4", boss, -2, 3).transform;
		t.pos1 = Obj("posTrum1", null, 220, 2).transform; t.pos2 = Obj("posTrum2", null, 180, 2).transform;
	}

	/// <summary>
	/// Tagged returns the object so tag setting can be chained after a builder call.
	/// </summary>
	static GameObject Tagged(this GameObject go, string tag) { go.tag = tag; return go; }

	/// <summary>
	/// An existing Wiring is reused, so every Buttons and Fires call on one object adds to the same
	/// two lists.
	/// </summary>
	static Wiring Wire(GameObject go) { return go.GetComponent<Wiring>() ?? Add<Wiring>(go); }
	/// <summary>Buttons that call these handlers on the object.</summary>
	static GameObject Buttons(this GameObject go, params string[] handlers) { Wire(go).Buttons.AddRange(handlers); return go; }
	/// <summary>The animation events that the object's animations fire.</summary>
	static GameObject Fires(this GameObject go, params string[] events) { Wire(go).Events.AddRange(events); return go; }

	/// <summary>
	/// Enemy1 gives the same body and box as Enemy, without the animator, hitbox, ground check or
	/// drops.
	/// </summary>
	static void Enemy1(GameObject go, string tag)
	{
		go.tag = tag;
		Box<BoxCollider2D>(go, 1, 2, false);
		Body(go, 2, 4);
	}
}
