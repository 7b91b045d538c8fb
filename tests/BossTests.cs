// Levels 2 and 3: moving rocks, riding, the ground pieces, the bosses and the win (jobs 17, 18, 21-24).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	[Fact]
	public void PlayerRidesTheFlyingRock()
	{
		// The player starts 1.5 units left of rockFly; after the rock meets its wall and the
		// player jumps, the parent check shows that riding means the player is parented to the
		// rock.
		ToLevel(2);
		GameObject rock = Find("rockFly");
		Near("rockFly", -1.5f);
		Do("meet rockFly rockWall", "wait 0.2", "key Jump", "wait 1");
		Assert.Equal(rock.transform, Player.transform.parent);
		float x = Player.transform.position.x;
		Do("wait 1");
		// The rock carries the rider with it, more than 3 units left in one second.
		Assert.True(Player.transform.position.x < x - 3);
		// Holding right while riding must clear the parent within 0.1 seconds; the key is released
		// afterwards so no held input leaks into later frames.
		Input.Set("RightArrow", true);
		Do("wait 0.1");
		Assert.Null(Player.transform.parent);
		Input.Set("RightArrow", false);
	}

	[Fact]
	public void MovingRocksTurnAtTheirWalls()
	{
		ToLevel(2);
		float x = Find("rockFly2").transform.position.x;
		Do("wait 0.5");
		// rockFly2 first moves left more than 3 units in half a second, then turns at its wall and
		// moves right more than 1 unit in 2.6 seconds.
		Assert.True(Find("rockFly2").transform.position.x < x - 3);
		Do("meet rockFly2 rockWall", "wait 0.5");
		x = Find("rockFly2").transform.position.x;
		Do("wait 2.6");
		Assert.True(Find("rockFly2").transform.position.x > x + 1);
		// rockDoc2 moves vertically, rising more than 1 unit in half a second.
		float y = Find("rockDoc2").transform.position.y;
		Do("wait 0.5");
		Assert.True(Find("rockDoc2").transform.position.y > y + 1);
	}

	[Fact]
	public void LiftMovesOnceTheFirstBossIsDead()
	{
		ToLevel();
		float y = Find("rockFlyDoc").transform.position.y;
		Do("wait 0.5");
		// Compared to two decimals, the lift stays put while Boss1 lives.
		Assert.Equal(y, Find("rockFlyDoc").transform.position.y, 2);
		// Setting Boss1's hp to 0 kills it without a fight; within 0.6 seconds it has left three
		// Gold100 clones and the lift has dropped more than 1 unit.
		Get<Boss1>("Boss1").setHp(0);
		Do("wait 0.6");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("gold100").Count(g => g.name == "Gold100(Clone)"));
		Assert.True(Find("rockFlyDoc").transform.position.y < y - 1);
	}

	[Fact]
	public void HammerBossArrivesAndThrowsTeeth()
	{
		ToLevel(2);
		Do("meet posBoss2");
		Assert.True(Shown("bossXuatHien1"));
		// The arrival holds the camera at x 215, and the hammer boss starts at 1200 hp.
		Assert.Equal(215, Find("Main Camera").transform.position.x, 1);
		Assert.Equal(1200, Get<BossHammer>("Boss_Hammmer").getHp());
		Near("Boss_Hammmer", -10);
		// After 3.2 seconds near the boss, its Scream event must leave four objects tagged tooth;
		// one tooth takes the player to 270.
		Do("wait 3.2", "event Boss_Hammmer Scream", "wait 1");
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("tooth").Length);
		Do("meet Tooth");
		Assert.Equal(270, Player.getHp());
		// Within 3 units the hammer boss raises its Attack flag.
		Near("Boss_Hammmer", -3);
		Do("wait 0.1");
		Assert.True(Get<Animator>("Boss_Hammmer").GetBool("Attack"));
	}

	[Fact]
	public void TurretsDropBulletsNearThePlayer()
	{
		ToLevel(2);
		Near("Chong4", -5);
		Do("wait 0.1");
		// Five units from Chong4 there are three chong4-tagged bullets; one hit leaves 270 hp and
		// knocks the player above 1.1. Near Chong5, exactly one bullet lies right of x 150.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("chong4").Length);
		Do("meet danChong4");
		Assert.Equal(270, Player.getHp());
		Assert.True(Player.transform.position.y > 1.1f);
		Near("Chong5", -5);
		Do("wait 0.1");
		Assert.Equal(1, GameObject.FindGameObjectsWithTag("chong4").Count(g => g.transform.position.x > 150));
	}

	[Fact]
	public void GroundPiecesAppearAsThePlayerGoesOn()
	{
		ToLevel(3);
		Assert.True(Find("bg3").activeSelf);
		// Meeting markers 2 and 3 spawns only the ground2 and ground3 clones; meeting 4 then adds
		// ground4 and removes ground2.
		Do("meet 2", "meet 3");
		Assert.NotNull(Find("ground2(Clone)"));
		Assert.NotNull(Find("ground3(Clone)"));
		Assert.Null(Find("ground1(Clone)"));
		Assert.Null(Find("ground4(Clone)"));
		Do("meet 4");
		Assert.Null(Find("ground2(Clone)"));
		Assert.NotNull(Find("ground4(Clone)"));
	}

	[Fact]
	public void FinalBossPhasesEndInTheWin()
	{
		ToLevel(3);
		// posChong starts the final fight: the boss music plays, the camera is held at x 220, and
		// TrumCuoi raises s1.
		Do("meet gold10", "meet posChong");
		Assert.True(Get<Sounds>("SoundManager").danhTrum.isPlaying);
		Assert.Equal(220, Find("Main Camera").transform.position.x, 1);
		Animator trum = Get<Animator>("TrumCuoi");
		Assert.True(trum.GetBool("s1"));
		Do("key Attack", "meet TrumCuoi", "event player Thumped1");
		// One punch leaves the final boss at 1500 hp.
		Assert.Equal(1500, Get<Trum>("TrumCuoi").getHp());
		// indan1 spawns a Zombie and a Zombie2; once both are dead, the boss's test field reaches
		// 3.
		Do("event TrumCuoi indan1");
		Get<Zombie>("Zombie(Clone)").setHp(0);
		Get<Zombie2>("Zombie2(Clone)").setHp(0);
		Do("wait 0.1");
		Assert.Equal(3, Get<Trum>("TrumCuoi").test);
		Do("wait 2", "event TrumCuoi shootSk2", "wait 0.2");
		Assert.NotNull(Find("dan_sk3(Clone)"));
		Do("meet dan_sk3");
		Assert.Equal(260, Player.getHp());
		Do("wait 1", "event player Standed");
		// Each round punches twice and then waits 4 seconds. Three rounds set die and play the win
		// sound. After IconWin, the win label shows the 10 gold from gold10, that score is saved
		// as highscore, and touch controls are disabled.
		for (int i = 0; i < 3; i++) Do("key Attack", "meet TrumCuoi", "event player Thumped1", "event player Thumped2", "wait 4");
		Assert.True(trum.GetBool("die"));
		Assert.True(Get<Sounds>("SoundManager").plwin.isPlaying);
		Do("meet IconWin", "wait 2.1");
		Assert.Contains("chienThang2: Score : 10", Play.Screen());
		Assert.False(Get<TouchController>("Controls").enabled);
		Assert.Equal(10, PlayerPrefs.GetFloat("highscore"));
	}

	[Fact]
	public void NinjaThreeAttacksCloseAndTheGateTurretWakesAtTheBoss()
	{
		ToLevel(3);
		Ninja3 ninja = Get<Ninja3>("Ninja3");
		// Ninja3 starts at 150 hp, attacks within 1.5 units, and takes 30 from the player; one
		// punch leaves it at height 1.
		Assert.Equal(150, ninja.getHp());
		Near("Ninja3", -1.5f);
		Do("wait 0.1");
		Assert.True(Get<Animator>("Ninja3").GetBool("Attack"));
		Do("event Ninja3 StartAttack", "meet Ninja3");
		Assert.Equal(270, Player.getHp());
		Do("key Attack", "meet Ninja3", "wait 1");
		Assert.Equal(1, Find("Ninja3").transform.position.y, 1);
		Near("Chong2");
		Do("meet posChong");
		// At posChong the gate turret Chong2 becomes solid (isTrigger false) and raises Attack.
		Assert.False(Get<BoxCollider2D>("Chong2").isTrigger);
		Assert.True(Get<Animator>("Chong2").GetBool("Attack"));
	}
}
