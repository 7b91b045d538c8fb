// Touch input, the pauser, the other enemies and traps, and the small parts (jobs 16-18, 22, 28).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void TouchButtonsWalkWithTheWalkSound()
	{
		ToLevel();
		// "Right" is the touch button, separate from the RightArrow key. Holding it moves the
		// player past x 3 with the walk sound, and the sound stops on release.
		Input.Set("Right", true);
		Do("wait 0.3");
		Assert.True(Player.transform.position.x > 3);
		Assert.True(Get<Sounds>("SoundManager").plWalk.isPlaying);
		Input.Set("Right", false);
		Do("wait 0.1");
		Assert.False(Get<Sounds>("SoundManager").plWalk.isPlaying);
	}

	[Fact]
	public void PauserTogglesTimeWithP()
	{
		// P pauses even during the intro: after 3 seconds bg0 still shows, though unpaused bg1
		// would appear at 2.6.
		Assert.Contains("paused", Do("key P"));
		Assert.Contains("shown: bg0", Do("wait 3"));
		Assert.DoesNotContain("paused", Do("key P"));
	}

	[Fact]
	public void BoxerDefendsThenPunchesAndTakesPunches()
	{
		ToLevel();
		Animator boxer = Get<Animator>("Boxing");
		// At 3 units the boxer defends, and within 1 it attacks. A punch takes it from 180 to 150,
		// and its own hit takes 30 from the player.
		Near("Boxing", -3);
		Do("wait 0.1");
		Assert.True(boxer.GetBool("defend"));
		Near("Boxing");
		Do("wait 0.5");
		Assert.True(boxer.GetBool("attack"));
		Do("key Attack", "meet Boxing");
		Assert.Equal(150, Get<BoxxingController>("Boxing").getHp());
		Do("event Boxing StartAttack", "event player Thumped1", "meet Boxing");
		Assert.Equal(270, Player.getHp());
	}

	[Fact]
	public void SecondCountedHitKnocksBack()
	{
		ToLevel();
		// The first hit takes 30. The second meeting takes 30 more and knocks the player up, and a
		// third meeting right after takes nothing.
		Do("event BoxingIdle StartAttack", "meet BoxingIdle");
		Assert.Equal(270, Player.getHp());
		float y = Player.transform.position.y;
		Do("meet BoxingIdle", "wait 0.05");
		Assert.Equal(240, Player.getHp());
		Assert.True(Player.transform.position.y > y);
		Do("meet BoxingIdle");
		Assert.Equal(240, Player.getHp());
	}

	[Fact]
	public void ArrowsAndTheTurretHurt()
	{
		ToLevel();
		// Ninja2's arrow flies left, costs 30, and is destroyed. Chong1 costs 30 more and keeps
		// Attack until its Idle event.
		Do("event Ninja2 Attack");
		Assert.True(Get<Rigidbody2D>("Arrow(Clone)").velocity.x < 0);
		Do("meet Arrow");
		Assert.Equal(270, Player.getHp());
		Assert.Null(Find("Arrow(Clone)"));
		Do("meet Chong1");
		Assert.Equal(240, Player.getHp());
		Assert.True(Get<Animator>("Chong1").GetBool("Attack"));
		Do("event Chong1 Idle");
		Assert.False(Get<Animator>("Chong1").GetBool("Attack"));
		Assert.True(Get<Animator>("Chong1").GetBool("Idle"));
	}

	[Fact]
	public void ZombiesTurnAtTheirMarksAndHurtOnlyWhenThePlayerIsNotAttacking()
	{
		ToLevel();
		// Zombie2 walks left and turns at pos4Zombie. A zombie does not hurt a player who is
		// attacking; after Thumped1, Zombie2 takes 25.
		float x = Find("Zombie2").transform.position.x;
		Do("wait 0.2");
		Assert.True(Find("Zombie2").transform.position.x < x);
		Do("meet Zombie2 pos4Zombie", "wait 0.2");
		Assert.True(Find("Zombie2").transform.position.x > x - 2);
		Do("key Attack", "meet Zombie");
		Assert.Equal(300, Player.getHp());
		Do("event player Thumped1", "meet Zombie2");
		Assert.Equal(275, Player.getHp());
	}

	[Fact]
	public void SwordsmanAndFirstBossTakeTheirNumbers()
	{
		ToLevel();
		// The swordsman has 180 hp, Boss1 has 900, and the swordsman's hit costs 35. After
		// checkpointBoss, a fall respawns the player at x 205.
		Assert.Equal(180, Get<EnemySword>("EnemySword").getHp());
		Assert.Equal(900, Get<Boss1>("Boss1").getHp());
		Near("EnemySword", -1.5f);
		Do("wait 0.5", "event EnemySword StartAttack", "meet EnemySword");
		Assert.Equal(265, Player.getHp());
		Do("key Attack", "meet EnemySword", "wait 1");
		Assert.Equal(1, Find("EnemySword").transform.position.y, 1);
		Do("meet checkpointBoss", "meet wallDiePlayer", "wait 2.6");
		Assert.Equal(205, Player.transform.position.x, 1);
	}

	[Fact]
	public void FinalLevelZombieTurnsAtTheCamera()
	{
		ToLevel(3);
		Assert.Equal(90, Get<zombie3>("zombie3").getHp());
		bool right = Get<zombie3>("zombie3").facingRight;
		// The quotes keep "Main Camera" as one name; meeting the camera flips zombie3's facing.
		Do("meet zombie3 \"Main Camera\"");
		Assert.NotEqual(right, Get<zombie3>("zombie3").facingRight);
	}

	[Fact]
	public void WidgetSizeAndVolumeThumb()
	{
		ToMenu();
		// Frame's width, set to 10, is back to 1778 by the next frame. A volume of 0.25 puts the
		// thumb 300 left of the background's position.
		Get<UIWidget>("Frame").SetDimensions(10, 10);
		Do("wait 0.1");
		Assert.Equal(1778, Get<UIWidget>("Frame").width);
		Get<UISlider>("Volume").value = 0.25f;
		Do("click Volume SliderValueChanged");
		Assert.Equal(-300, Find("VolumeThumb").transform.position.x - Find("VolumeBackground").transform.position.x);
	}
}
