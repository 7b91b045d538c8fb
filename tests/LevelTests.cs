// A level from its start: moving, fighting, pickups, rocks, checkpoints, bosses, the end (jobs 9, 10, 15-24, 26, 28).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void PlayStartsLevelOneWithItsRowTheOldGoldAndTheMusic()
	{
		// OldGold 40 carries over into the new run, becoming scorce and the gold label.
		PlayerPrefs.SetFloat("OldGold", 40);
		ToLevel();
		Assert.Equal(0, PlayerPrefs.GetInt("start"));
		Assert.Equal(40, PlayerPrefs.GetFloat("scorce"));
		// Level 1's row: 300 hp held as three bars of 100 (curHpBar 100), a punch of 30, and 3
		// lives.
		Assert.Equal(300, Player.getHp());
		Assert.Equal(30, Player.getThump());
		Assert.Equal(3, Player.getTotalLive());
		Assert.Equal(100, Player.curHpBar);
		Assert.Contains("LabelGold: 40", Play.Screen());
		Assert.True(Get<Sounds>("SoundManager").amthanhNen1.isPlaying);
		// PopUpSMS index 18 is shown and 17 hidden; the level label hides within 3 seconds.
		Assert.True(Player.PopUpSMS[18].activeSelf && !Player.PopUpSMS[17].activeSelf);
		Assert.True(Shown("LevelLabel1"));
		Do("wait 3");
		Assert.False(Shown("LevelLabel1"));
	}

	[Fact]
	public void HelpOpensAfterTwoSecondsAndPages()
	{
		ToMenu();
		// The help has not been seen yet, so 1.9 seconds after Play the game still runs (timeScale
		// 1), and by 2.1 seconds it is paused on the help.
		Do("click UIRoot PlayOnClick", "wait 1.9");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("[lv1, paused]", Do("wait 0.2"));
		help_manager help = Get<help_manager>("Help");
		Assert.Contains("huongdan0, huongdan1", Play.Screen());
		Assert.False(Find("Controls"));
		Assert.Contains("Recovery: Purchase at 400 gold points.", Text(help.huongdan[7]));
		// next1 then next2 reach page 3, and back3 then back2 return to page 1. Hien saves Help as
		// 1 so later plays skip it, and thoat resumes the game and restores Controls.
		Do("click Help next1", "click Help next2");
		Assert.True(help.huongdan[3].activeSelf && !help.huongdan[2].activeSelf);
		Do("click Help back3", "click Help back2");
		Assert.True(help.huongdan[1].activeSelf && !help.huongdan[2].activeSelf);
		Do("click Help Hien");
		Assert.Equal(1, PlayerPrefs.GetInt("Help"));
		Assert.StartsWith("[lv1]", Do("click Help thoat"));
		Assert.True(Find("Controls"));
	}

	[Fact]
	public void HelpShowsOnceMoreAtTheThirdRestart()
	{
		// This play raises limitAdmob from 3 to 4 and resets Help to 0, so the help pauses the
		// game after 2 seconds again.
		PlayerPrefs.SetFloat("limitAdmob", 3);
		ToLevel();
		Assert.Equal(0, PlayerPrefs.GetInt("Help"));
		Assert.Equal(4, PlayerPrefs.GetFloat("limitAdmob"));
		Assert.Contains("paused", Do("wait 2.1"));
	}

	[Fact]
	public void WalkingJumpingAndTheCamera()
	{
		ToLevel();
		// After a jump and one second the player stands at height 1. Half a second of RightArrow
		// reaches x 6 to 9, and the camera and background follow x to one decimal.
		Do("key Jump", "wait 1");
		Assert.True(Player.getGround());
		Assert.Equal(1, Player.transform.position.y, 1);
		Do("key RightArrow 0.5");
		float x = Player.transform.position.x;
		Assert.InRange(x, 6, 9);
		Assert.True(Player.facingRight);
		Assert.Equal(x, Find("Main Camera").transform.position.x, 1);
		Assert.Equal(x, Find("Background").transform.position.x, 1);
		Do("key Left 0.2");
		Assert.False(Player.facingRight);
		Assert.True(Player.transform.position.x < x);
		// 0.1 seconds into a jump the player is above 1.5 and off the ground; one second later it
		// is back at 1.
		Do("key Jump", "wait 0.1");
		Assert.True(Player.transform.position.y > 1.5f);
		Assert.False(Player.getGround());
		Do("wait 1");
		Assert.True(Player.getGround());
		Assert.Equal(1, Player.transform.position.y, 1);
	}

	[Fact]
	public void SittingAndLookingUp()
	{
		ToLevel();
		// Holding down sits and disables the box collider. Holding up for half a second lifts the
		// camera above y 3, and releasing returns it to 1.
		Input.Set("DownArrow", true);
		Do("wait 0.1");
		Assert.True(Player.GetComponent<Animator>().GetBool("Sit"));
		Assert.False(Player.GetComponent<BoxCollider2D>().enabled);
		Input.Set("DownArrow", false);
		Do("wait 0.1");
		Assert.False(Player.GetComponent<Animator>().GetBool("Sit"));
		Input.Set("UpArrow", true);
		Do("wait 0.5");
		Assert.True(Get<UiCamera>("Main Camera").getNhin());
		Assert.True(Find("Main Camera").transform.position.y > 3);
		Input.Set("UpArrow", false);
		Do("wait 0.1");
		Assert.Equal(1, Find("Main Camera").transform.position.y, 1);
	}

	[Fact]
	public void PunchesAlternateAndHurtAZombie()
	{
		ToLevel();
		Do("key Attack");
		Assert.True(Player.GetComponent<Animator>().GetBool("Thump1"));
		// A punch with Thump1 set takes the zombie to 60. After Thumped1 ends that punch, the next
		// attack key (Space) plays Thump2, so the punches alternate.
		Do("meet Zombie");
		Assert.Equal(60, Get<Zombie>("Zombie").getHp());
		Do("event player Thumped1", "key Space");
		Assert.True(Player.GetComponent<Animator>().GetBool("Thump2"));
	}

	[Fact]
	public void KicksInTheAirAndRollKicksAlternate()
	{
		ToLevel();
		// In the air, Attack plays Kickjump; crouched, Attack alternates between Kick1 and Kick2.
		Do("key Jump", "key Attack");
		Assert.True(Player.GetComponent<Animator>().GetBool("Kickjump"));
		Do("key DownArrow", "key Attack");
		Assert.True(Player.GetComponent<Animator>().GetBool("Kick1"));
		Do("key Attack");
		Assert.True(Player.GetComponent<Animator>().GetBool("Kick2"));
	}

	[Fact]
	public void EnemyDiesWithBloodAndGold()
	{
		ToLevel();
		// x 66 puts the player by Ninja1. The jump kick leaves it at 60 hp with a Blood clone. Two
		// more hits kill it and drop a single Gold50 clone, and a second later both Ninja1 and the
		// blood are gone.
		Player.transform.position = new Vector3(66, 1, -10);
		Do("key Jump", "key Attack", "meet Ninja1");
		Assert.Equal(60, Get<Ninja1Controller>("Ninja1").getHp());
		Assert.NotNull(Find("Blood(Clone)"));
		Do("wait 1", "key Jump", "key Attack", "meet Ninja1", "wait 0.1", "key Attack", "meet Ninja1", "wait 0.1");
		Assert.Single(GameObject.FindGameObjectsWithTag("gold50"), g => g.name == "Gold50(Clone)");
		Do("wait 1");
		Assert.Null(Find("Ninja1"));
		Assert.Null(Find("Blood(Clone)"));
	}

	[Fact]
	public void EnemiesPickIdleWalkOrAttackByDistance()
	{
		ToLevel();
		Animator sword = Get<Animator>("EnemySword");
		Do("wait 0.1");
		Assert.True(sword.GetBool("Idle"));
		// EnemySword idles while the player is far away. At x 92 it walks toward the player (below
		// x 100), and within 1 unit it attacks.
		Player.transform.position = new Vector3(92, 1, -10);
		Do("wait 0.1");
		Assert.True(sword.GetBool("Walk"));
		Assert.True(Find("EnemySword").transform.position.x < 100);
		Near("EnemySword");
		Do("wait 0.5");
		Assert.True(sword.GetBool("Attack"));
	}

	[Fact]
	public void KnifeHurtsLessTheDefenceAndTheBarFollows()
	{
		ToLevel();
		// The knife takes 25 of 300 hp, and the bar reads 0.75 because the last bar holds 75 of
		// its 100. With defence on, the knife takes only 5 (275 to 270).
		Do("event Ninja1 Attack", "meet Knife");
		Assert.Equal(275, Player.getHp());
		Assert.Contains("Progress Bar: 0.75", Play.Screen());
		Do("click UIRoot setDefendIsTrue");
		Do("event Ninja1 Attack", "meet Knife");
		Assert.Equal(270, Player.getHp());
	}

	[Fact]
	public void TurretKnocksBackAndTheLastBarCostsALife()
	{
		ToLevel();
		// Chong3 takes 40 and knocks the player up, leaving 260. Two more hits leave 180, below
		// 200, so a bar is lost: 2 lives and Life2 hidden.
		Do("meet Chong3");
		Assert.Equal(260, Player.getHp());
		Assert.True(Player.transform.position.y > 1.1f);
		Do("wait 1", "event player Standed");
		Hit(2);
		Assert.Equal(180, Player.getHp());
		Assert.Equal(2, Player.getTotalLive());
		Assert.False(Shown("Life2"));
	}

	[Fact]
	public void GoldAddsTheItemValues()
	{
		ToLevel();
		// Gold adds up as 10 + 50 + 100 = 160, and each picked item is removed.
		Assert.Contains("LabelGold: 160", Do("meet gold10", "meet gold50", "meet gold100"));
		Assert.Null(Find("gold10"));
	}

	[Fact]
	public void HealOverflowOpensTheNextLife()
	{
		ToLevel();
		// Three turret hits: 300 - 120 = 180, which is 2 whole bars plus 80. itemMau adds 50 to
		// reach 230, which spills into a third bar holding 30.
		Hit(3);
		Assert.Equal(2, Player.getTotalLive());
		Assert.Equal(80, Player.curHpBar);
		Do("meet itemMau");
		Assert.Equal(3, Player.getTotalLive());
		Assert.Equal(30, Player.curHpBar);
		Assert.Equal(230, Player.getHp());
	}

	[Fact]
	public void HealStopsAtTheCap()
	{
		ToLevel();
		// The knife leaves 275; the 50 heal would reach 325 but stops at 300 with a full bar.
		Do("event Ninja1 Attack", "meet Knife", "meet itemMau");
		Assert.Equal(300, Player.getHp());
		Assert.Equal(100, Player.curHpBar);
	}

	[Fact]
	public void LifeItemRaisesTheCap()
	{
		ToLevel();
		// A copy of itemMang lets the item be met twice. The first pickup gives 400 hp and 4 lives
		// and shows Life3; the second leaves the lives at 4.
		UnityEngine.Object.Instantiate(Find("itemMang"));
		Do("meet itemMang");
		Assert.Equal(400, Player.getHp());
		Assert.Equal(4, Player.getTotalLive());
		Assert.True(Shown("Life3"));
		Do("meet itemMang");
		Assert.Equal(4, Player.getTotalLive());
	}

	[Fact]
	public void RockIsPickedUpThrownAndHurts()
	{
		ToLevel();
		// At x 5 the player stands by a rock. Attack picks it up (Pickrock) with no Rock clone
		// yet; KeepRock then Attack throws a clone past x 6. The rock takes Ninja1 to 70, and
		// after 2 seconds it lies still.
		Player.transform.position = new Vector3(5, 1, -10);
		Do("wait 0.2", "key Attack");
		Assert.Null(Find("Rock(Clone)"));
		Assert.True(Player.GetComponent<Animator>().GetBool("Pickrock"));
		Do("event player KeepRock", "key Attack", "wait 0.1");
		GameObject thrown = Find("Rock(Clone)");
		Assert.True(thrown.transform.position.x > 6);
		Do("event player Man", "meet Ninja1 Rock");
		Assert.Equal(70, Get<Ninja1Controller>("Ninja1").getHp());
		Do("wait 2");
		float x = thrown.transform.position.x;
		Do("wait 0.5");
		Assert.Equal(x, thrown.transform.position.x, 1);
	}

	[Fact]
	public void PlatformLetsThePlayerThroughFromBelow()
	{
		ToLevel();
		// Touching the platform from below turns it into a trigger so the player passes through;
		// 0.4 seconds later it is solid again.
		Do("meet groundTren");
		Assert.True(Get<BoxCollider2D>("groundTren").isTrigger);
		Do("wait 0.4");
		Assert.False(Get<BoxCollider2D>("groundTren").isTrigger);
	}

	[Fact]
	public void FallCostsALifeAndRespawnsAtTheCheckpoint()
	{
		ToLevel();
		// After the checkpoint, a fall into wallDiePlayer costs 100 hp (300 to 200). After 2.6
		// seconds the player is back at x 12, and the checkpoint sign is hidden 4 seconds later.
		Do("meet Checkpoint");
		Assert.True(Shown("checkpointSign1"));
		Player.transform.position = new Vector3(30, -8, -10);
		Do("meet wallDiePlayer");
		Assert.Equal(200, Player.getHp());
		Do("wait 2.6");
		Assert.Equal(12, Player.transform.position.x, 1);
		Do("wait 4");
		Assert.False(Shown("checkpointSign1"));
	}

	[Fact]
	public void BossArrivalHoldsTheCameraOnTheBoss()
	{
		ToLevel();
		// posBoss1XH plays the boss music, shows the arrival art, and holds the camera at x 215
		// for about 3 seconds before it returns to x 0.
		Do("meet posBoss1XH");
		Assert.True(Get<Sounds>("SoundManager").danhTrum.isPlaying);
		Assert.True(Shown("bossXuatHien0"));
		Assert.Equal(215, Find("Main Camera").transform.position.x, 1);
		Do("wait 3.1");
		Assert.Equal(0, Find("Main Camera").transform.position.x, 1);
		Do("wait 1");
		Assert.False(Shown("bossXuatHien0"));
	}

	[Fact]
	public void LevelEndWritesTheNextRowAndLoadsIt()
	{
		ToLevel();
		// With 100 gold and one knife hit before the end marker, the level saves level 2 and
		// scorce 100. After 3.1 seconds level 2 loads with that gold and its own music.
		Do("meet gold100", "event Ninja1 Attack", "meet Knife", "meet diemKiemTraHetLv");
		Assert.True(Shown("quaBai0"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(100, PlayerPrefs.GetFloat("scorce"));
		Assert.StartsWith("[lv2]", Do("wait 3.1"));
		Assert.Equal(2, Player.getLevel());
		Assert.Contains("LabelGold: 100", Play.Screen());
		Assert.True(Get<Sounds>("SoundManager").amthanhNen2.isPlaying);
	}

	[Fact]
	public void EscapeTogglesPause()
	{
		ToLevel();
		// Escape pauses the game, shows pause0, and removes Controls; a second Escape undoes all
		// three. The pause and tatManHinhPause buttons do the same by click.
		Assert.Contains("paused", Do("key Escape"));
		Assert.True(Shown("pause0"));
		Assert.Null(Find("Controls"));
		Assert.DoesNotContain("paused", Do("key Escape"));
		Assert.NotNull(Find("Controls"));
		Assert.Contains("paused", Do("click UIRoot pause"));
		Assert.DoesNotContain("paused", Do("click UIRoot tatManHinhPause"));
	}

	[Fact]
	public void QuitFromALevelResetsItsRowAndClosesTheDatabase()
	{
		ToLevel();
		// Quitting after itemMang raised the lives leaves level 1's row at maxLive 3; a fresh
		// manager reads the row back.
		Do("meet itemMang", "click UIRoot ThoatOnClick");
		Assert.True(EngineHost.QuitCalled);
		SimpleSQL.SimpleSQLManager db = new GameObject("check").AddComponent<SimpleSQL.SimpleSQLManager>();
		Assert.Equal(3, db.Query<ltl>("select * from main_character where Level = ?", 1).Single().maxLive);
	}

	[Fact]
	public void SmallParts()
	{
		ToLevel();
		Assert.NotNull(Find("Smoke"));
		// Ninja1's thrown knife turns in flight, and the Smoke object is gone 1.1 seconds after
		// the attack.
		Do("event Ninja1 Attack", "wait 0.5");
		Assert.NotEqual(Quaternion.identity.z, Find("Knife(Clone)").transform.rotation.z);
		Do("wait 0.6");
		Assert.Null(Find("Smoke"));
	}
}
