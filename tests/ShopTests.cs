// Power-ups, buying in a level, death and restart, the low-HP invite (jobs 5, 6, 19, 25, 27).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void FirstHealIsFreeThenCostsFourHundred()
	{
		// One turret hit leaves 260, and the first heal restores 300 at no cost. After a second
		// hit, with 450 gold and 5 seconds passed, the next heal takes 400, leaving 50.
		ToLevel();
		Hit(1);
		Do("click UIRoot setHoiMauSMSIsTrue");
		Assert.Equal(300, Player.getHp());
		Assert.Equal(0, Player.getScore());
		Hit(1);
		Player.setScore(450);
		Do("wait 5", "click UIRoot setHoiMauSMSIsTrue");
		Assert.Equal(300, Player.getHp());
		Assert.Contains("LabelGold: 50", Do("wait 0.1"));
	}

	[Fact]
	public void HealAtWholeLivesAddsALife()
	{
		ToLevel();
		// Three hits leave 2 lives. At 200 hp, exactly two whole bars, the heal adds a life: 3
		// lives and 300 hp.
		Hit(3);
		Player.setHp(200);
		Do("click UIRoot setHoiMauSMSIsTrue");
		Assert.Equal(3, Player.getTotalLive());
		Assert.Equal(300, Player.getHp());
	}

	[Fact]
	public void PowerUpsLastTheirTime()
	{
		ToLevel();
		// The first use of each power-up is free. The punch doubles to 60, defendIndex is 20,
		// isInvi is false while the superman sound plays, and the knife does no damage. At 20
		// seconds isInvi is true again while defence holds; at 25, the punch and defence are back
		// to 30 and 0 and the level music returns.
		Do("click UIRoot setDameIsTrue", "click UIRoot setDefendIsTrue", "click UIRoot setInviIsTrue");
		Assert.Equal(60, Player.getThump());
		Assert.Equal(20, Player.defendIndex);
		Assert.False(Player.isInvi);
		Assert.True(Get<Sounds>("SoundManager").superman.isPlaying);
		Do("event Ninja1 Attack", "meet Knife");
		Assert.Equal(300, Player.getHp());
		Do("wait 20");
		Assert.True(Player.isInvi);
		Assert.Equal(20, Player.defendIndex);
		Do("wait 5");
		Assert.Equal(30, Player.getThump());
		Assert.Equal(0, Player.defendIndex);
		Assert.True(Get<Sounds>("SoundManager").amthanhNen1.isPlaying);
	}

	[Fact]
	public void PaidPowerUpsTakeTheirGoldDownToTheLastCoin()
	{
		ToLevel();
		// Once the free uses expire after 26 seconds, the damage boost costs exactly 500: 500 gold
		// leaves 0 with no popup. 1300 gold then buys defence and invisibility and leaves 0, so
		// the two cost 1300 together.
		Do("click UIRoot setDameIsTrue", "click UIRoot setDefendIsTrue", "click UIRoot setInviIsTrue", "wait 26");
		Player.setScore(500);
		Do("click UIRoot setDameIsTrue");
		Assert.False(Player.PopUpSMS[0].activeSelf);
		Assert.Equal(60, Player.getThump());
		Assert.Equal(0, Player.getScore());
		Player.setScore(1300);
		Do("click UIRoot setDefendIsTrue", "click UIRoot setInviIsTrue");
		Assert.Contains("LabelGold: 0", Do("wait 0.1"));
	}

	[Fact]
	public void ShortOfGoldOpensThePopupByRegionAndSmsCount()
	{
		// In Vietnam with 100 gold, buying defence pauses the game and shows the SMS offer quoting
		// the 100 gold owned; the no button closes it. At CountSMS 10 the text offers the item
		// free.
		Phone.CountryIso = "vn";
		ToLevel();
		Do("click UIRoot setDefendIsTrue", "wait 26");
		Player.setScore(100);
		Do("wait 0.1", "click UIRoot setDefendIsTrue");
		Assert.Contains("paused", Play.Screen());
		Assert.Equal("Bạn đang có 100 vàng. Bạn không đủ 500 vàng để mua vật phẩm khiên tăng phòng thủ này. Nhắn tin với giá 15000 VNĐ để mua 900 vàng", Text(Player.PopUpSMS[9]));
		Do("click UIRoot defendClickNoSMS");
		Assert.False(Player.PopUpSMS[0].activeSelf);
		PlayerPrefs.SetInt("CountSMS", 10);
		Do("click UIRoot setDefendIsTrue");
		Assert.Equal("Hôm nay bạn đã nhắn đủ 10 tin nhắn. Ấn ĐỒNG Ý để nhận trang bị này miễn phí.", Text(Player.PopUpSMS[9]));
	}

	[Fact]
	public void BoughtBySmsGrantsOnlyWhenPaid()
	{
		Phone.CountryIso = "vn";
		ToLevel();
		// The second damage buy goes through SMS, and the sent text ends in TANCONG. The punch
		// stays 30 and the popup stays open until the send report succeeds; then the punch is 60,
		// gold is 400, and the popup closes.
		Do("click UIRoot setDameIsTrue", "wait 26", "click UIRoot setDameIsTrue", "click UIRoot muaDame");
		Assert.EndsWith("TANCONG", Phone.SentSMS.Single()[1]);
		Assert.Equal(30, Player.getThump());
		Assert.True(Player.PopUpSMS[0].activeSelf);
		new AndroidSMSListener().onNotifySendSMS(true);
		Do("wait 0.1");
		Assert.Equal(60, Player.getThump());
		Assert.Equal(400, Player.getScore());
		Assert.False(Player.PopUpSMS[0].activeSelf);
	}

	[Fact]
	public void BoughtInTheStoreGrantsOnlyWhenPaid()
	{
		ToLevel();
		// After the free invisibility expires, the store buy changes nothing (isInvi still true)
		// until the flow ends in success; then isInvi is false and gold is 100.
		Do("click UIRoot setInviIsTrue", "wait 21", "click UIRoot setInviIsTrue", "click UIRoot muaInviIAP");
		Assert.True(Player.isInvi);
		SA_Singleton<UM_InAppPurchaseManager>.instance.dispatch("on_purchase_flow_finished", new UM_PurchaseResult { isSuccess = true });
		Do("wait 0.1");
		Assert.False(Player.isInvi);
		Assert.Equal(100, Player.getScore());
	}

	[Fact]
	public void HealPopupBoughtRestoresFullLives()
	{
		Phone.CountryIso = "vn";
		ToLevel();
		// Four hits: 300 - 160 = 140. The popup heal restores 300 hp and 3 lives only after the
		// send report, and it counts one SMS.
		Hit(4);
		Do("click UIRoot muaHoimauPOPUP");
		Assert.Equal(140, Player.getHp());
		new AndroidSMSListener().onNotifySendSMS(true);
		Do("wait 0.1");
		Assert.Equal(300, Player.getHp());
		Assert.Equal(3, Player.getTotalLive());
		Assert.Equal(1, PlayerPrefs.GetInt("CountSMS"));
	}

	[Fact]
	public void DeathShowsTheScoreSavesTheHighScoreAndRestarts()
	{
		ToLevel();
		// Three falls of 100 each take 300 hp to 0. The die screen shows the 100 gold, highscore
		// saves 100, and the restart keeps 100 as OldGold for the next run.
		Do("meet gold100");
		for (int i = 0; i < 3; i++) Do("meet wallDiePlayer", "wait 2.6");
		Assert.Equal(0, Player.getHp());
		Assert.Contains("IconPlayerDie3: Score : 100", Play.Screen());
		Assert.True(Shown("IconPlayerDie0"));
		Assert.Equal(100, PlayerPrefs.GetFloat("highscore"));
		Assert.StartsWith("[startGame]", Do("click UIRoot ChoiLaiOnClick"));
		Assert.Equal(100, PlayerPrefs.GetFloat("OldGold"));
	}

	[Fact]
	public void DeathLabelInVietnamese()
	{
		Phone.CountryIso = "vn";
		ToLevel();
		// In Vietnam the death label uses the Vietnamese text, even at score 0.
		Player.setHp(0);
		Assert.Contains("IconPlayerDie3: Điểm : 0", Do("wait 0.1"));
	}

	[Fact]
	public void HighScoreKeepsTheBetterOne()
	{
		// The saved 500 beats this run's 100 and is kept, both in the preference and in highScore.
		PlayerPrefs.SetFloat("highscore", 500);
		ToLevel();
		Do("meet gold100");
		Player.setHp(0);
		Do("wait 0.1");
		Assert.Equal(500, PlayerPrefs.GetFloat("highscore"));
		Assert.Equal(500, Player.highScore);
	}

	[Fact]
	public void RespawnOfferTextsAndAnswers()
	{
		Phone.CountryIso = "vn";
		ToLevel();
		// The free power-ups are used before death. The respawn offer sets itemID 7, and the no
		// button hides it. Once paid, the player returns at 300 hp without the die screen or the
		// earlier defence, and the punch is 30 after 26 seconds.
		Do("click UIRoot setDameIsTrue", "click UIRoot setDefendIsTrue", "click UIRoot setInviIsTrue");
		Player.setHp(0);
		Do("wait 0.1", "click UIRoot ChoiLaiSMSOnClick");
		Assert.Equal(7, Ui.itemID);
		Assert.Equal("Bạn có muốn hồi sinh ở điểm dừng chân gần nhất và giữ nguyên điểm số không? Gửi tin nhắn 15000 VNĐ?", Text(Player.PopUpChoiLaiSMS[5]));
		Do("click UIRoot clickNoChoiLaiSMS");
		Assert.False(Player.PopUpChoiLaiSMS[3].activeSelf);
		Do("click UIRoot ChoiLaiSMSOnClick", "click UIRoot muaChoiLai");
		new AndroidSMSListener().onNotifySendSMS(true);
		Do("wait 0.1");
		Assert.Equal(300, Player.getHp());
		Assert.False(Player.PopUpChoiLaiSMS[3].activeSelf);
		Assert.DoesNotContain("IconPlayerDie3", Play.Screen());
		Assert.Equal(0, Player.defendIndex);
		Do("wait 26");
		Assert.Equal(30, Player.getThump());
	}

	[Fact]
	public void RespawnOfferInEnglishOutsideVietnam()
	{
		ToLevel();
		// Outside Vietnam the offer shows the 0.99 USD store text in slot 6, with slot 4 open.
		Do("click UIRoot ChoiLaiSMSOnClick");
		Assert.Equal("Do you want to respawn at the last checkpoint and keep your score ? Buy it : 0.99 USD?", Text(Player.PopUpChoiLaiSMS[6]));
		Assert.True(Player.PopUpChoiLaiSMS[4].activeSelf);
	}

	[Fact]
	public void RestartsFromPauseAndWinResetTheRowAndGoToTheMenu()
	{
		ToLevel();
		// The pause restart keeps the 50 gold as OldGold. After a second run, the win restart
		// resets level 1's row to maxLive 3 despite itemMang.
		Do("meet gold50", "meet itemMang");
		Assert.StartsWith("[startGame]", Do("click UIRoot ChoiLaiKhiPauseOnClick"));
		Assert.Equal(50, PlayerPrefs.GetFloat("OldGold"));
		Do("click UIRoot PlayOnClick", "meet itemMang", "click UIRoot ChoiLaiKhiWinOnClick");
		Assert.Equal(3, Get<SimpleSQL.SimpleSQLManager>("GameController").Query<ltl>("select * from main_character where Level = ?", 1).Single().maxLive);
	}

	[Fact]
	public void LowHpInviteOpensOnceInVietnam()
	{
		Phone.CountryIso = "vn";
		ToLevel();
		// Six hits: 300 - 240 = 60, and the knife's 25 leaves 35, which opens the invite, pauses
		// the game, and removes Controls. The tabs change the text according to CountSMS, and
		// ClickHuyInvite closes the invite and resumes.
		Hit(6);
		Assert.Equal(60, Player.getHp());
		Do("event Ninja1 Attack", "meet Knife");
		Assert.Contains("paused", Play.Screen());
		Assert.True(Player.popUpInvite[0].activeSelf);
		Assert.Null(Find("Controls"));
		Do("click UIRoot ClickTabInviteIAP");
		Assert.Equal("Bạn sắp hết máu!!! Bạn có đủ 400 vàng để mua hồi máu không? Hồi đầy máu và 3 mạng chơi với giá: 0.99USD.", Text(Player.popUpInvite[1]));
		PlayerPrefs.SetInt("CountSMS", 10);
		Do("click UIRoot ClickTabInviteSMS");
		Assert.Equal("Hôm nay bạn đã nhắn đủ 10 tin. Ấn Đồng Ý để hồi máu miễn phí.", Text(Player.popUpInvite[1]));
		Do("click player ClickHuyInvite");
		Assert.DoesNotContain("paused", Play.Screen());
		Assert.NotNull(Find("Controls"));
		Assert.False(Player.popUpInvite[0].activeSelf);
	}

	[Fact]
	public void LowHpPopupHealBoughtInTheStoreGrantsOnlyWhenPaid()
	{
		Phone.CountryIso = "vn";
		ToLevel();
		Hit(6);
		// The store heal from the invite does nothing until the flow succeeds: hp stays 35, then
		// becomes 300 with 3 lives, and the game runs again.
		Do("event Ninja1 Attack", "meet Knife", "click UIRoot muaHoimauPOPUPIAP");
		Assert.Equal(35, Player.getHp());
		Assert.True(Player.popUpInvite[0].activeSelf);
		SA_Singleton<UM_InAppPurchaseManager>.instance.dispatch("on_purchase_flow_finished", new UM_PurchaseResult { isSuccess = true });
		Assert.DoesNotContain("paused", Do("wait 0.1"));
		Assert.Equal(300, Player.getHp());
		Assert.Equal(3, Player.getTotalLive());
		Assert.False(Player.popUpInvite[0].activeSelf);
	}

	[Fact]
	public void NoLowHpInviteOutsideVietnam()
	{
		ToLevel();
		// Outside Vietnam, even 40 hp opens no invite.
		Player.setHp(40);
		Assert.DoesNotContain("paused", Do("wait 0.1"));
	}
}
