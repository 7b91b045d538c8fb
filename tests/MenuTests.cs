// The intro, the start menu and its buttons (jobs 1-10).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void IntroShowsEachPictureThenTheMenu()
	{
		// Each intro picture shows for about 2.5 seconds: bg1 by 2.6, bg2 by 5.1, and the menu by
		// 7.6, which ToMenu's 8-second wait covers.
		Assert.Contains("shown: bg0", Play.Screen());
		Assert.Contains("shown: bg1", Do("wait 2.6"));
		Assert.Contains("shown: bg2", Do("wait 2.5"));
		Assert.StartsWith("[startGame]", Do("wait 2.5"));
	}

	[Fact]
	public void VietnameseSimPicksVietnameseAndTheSmsTab()
	{
		// A VN country code with Viettel selects Vietnam. Phathien and L2 become 0, the SMS tab
		// (LVSMSIAP[1]) shows, a Vietnamese notification is scheduled, and the cloud message
		// service starts.
		Phone.CountryIso = "VN";
		Phone.OperatorName = "Viettel";
		ToMenu();
		Assert.True(Ui.vietnam);
		Assert.Equal(0, PlayerPrefs.GetInt("Phathien"));
		Assert.Equal(0, PlayerPrefs.GetInt("L2"));
		Assert.Equal("viettel", Get<SMSManager>("SMSManager").OperatorName.ToLower());
		Assert.True(Ui.LVSMSIAP[1].GetComponent<UISprite>().enabled);
		Assert.Equal("Bạn đã tiêu diệt được trùm cuối chưa?", SA_Singleton<UM_NotificationController>.instance.Scheduled.Single().message);
		Assert.True(SA_Singleton<GoogleCloudMessageService>.instance.Started);
	}

	[Fact]
	public void NoSimOutsideVietnamPicksEnglishAndTheStoreTab()
	{
		// With no country code the game picks English. Phathien and L2 become 1, the store tab
		// (LVSMSIAP[0]) shows, and the English notification is scheduled.
		ToMenu();
		Assert.False(Ui.vietnam);
		Assert.Equal(1, PlayerPrefs.GetInt("Phathien"));
		Assert.Equal(1, PlayerPrefs.GetInt("L2"));
		Assert.True(Ui.LVSMSIAP[0].GetComponent<UISprite>().enabled);
		Assert.Equal("Have you beaten final boss yet?", SA_Singleton<UM_NotificationController>.instance.Scheduled.Single().message);
	}

	[Fact]
	public void EnglishChosenBeforeKeepsEnglishInVietnam()
	{
		// The lowercase "vn" still counts as Vietnam, but with clickE 1 saved, L2 stays at 1.
		Phone.CountryIso = "vn";
		PlayerPrefs.SetInt("clickE", 1);
		ToMenu();
		Assert.True(Ui.vietnam);
		Assert.Equal(1, PlayerPrefs.GetInt("L2"));
	}

	[Fact]
	public void NewDayResetsTheDailyCounters()
	{
		// DayOfYear % 365 + 1 never equals today's DayOfYear: day 40 gives 41, and day 365 gives
		// 1. The saved day therefore differs, and CountSMS, RemoveAds and countPlayTimesShare
		// reset to 0.
		PlayerPrefs.SetInt("FirstTimeToday", DateTime.Now.DayOfYear % 365 + 1);
		PlayerPrefs.SetInt("CountSMS", 7);
		PlayerPrefs.SetInt("RemoveAds", 1);
		PlayerPrefs.SetInt("countPlayTimesShare", 1);
		ToMenu();
		Assert.Equal(0, PlayerPrefs.GetInt("CountSMS"));
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(0, PlayerPrefs.GetInt("countPlayTimesShare"));
	}

	[Fact]
	public void SameDayKeepsTheDailyCounters()
	{
		// With today's day saved, CountSMS keeps its 7.
		PlayerPrefs.SetInt("FirstTimeToday", DateTime.Now.DayOfYear);
		PlayerPrefs.SetInt("CountSMS", 7);
		ToMenu();
		Assert.Equal(7, PlayerPrefs.GetInt("CountSMS"));
	}

	[Fact]
	public void ContinueOpensTheSavedLevelWithoutGold()
	{
		// Continue opens the saved level 2, but the label shows 0 gold, not the saved 300.
		PlayerPrefs.SetInt("level", 2);
		PlayerPrefs.SetFloat("scorce", 300);
		PlayerPrefs.SetInt("Help", 1);
		ToMenu();
		string screen = Do("click UIRoot ContinueOnClick");
		Assert.StartsWith("[lv2]", screen);
		Assert.Contains("LabelGold: 0", screen);
		Assert.Equal(2, Player.getLevel());
	}

	[Fact]
	public void LevelChooserLevelOneSkipAndReplay()
	{
		ToMenu();
		// chonLV shows the chooser and thoatChonLV hides it. Level 1 opens at once, BoQua returns
		// to the menu, and Replay opens the level saved in "level", here 3.
		Do("click UIRoot chonLV");
		Assert.True(Menu.chonLevel[0].GetComponent<UITexture>().enabled && Shown("chonLevel1"));
		Do("click UIRoot thoatChonLV");
		Assert.False(Shown("chonLevel1"));
		Assert.StartsWith("[lv1]", Do("click UIRoot chonLV1"));
		Assert.StartsWith("[startGame]", Do("click UIRoot BoQuaOnClick"));
		PlayerPrefs.SetInt("level", 3);
		Assert.StartsWith("[lv3]", Do("click Replay OnPress"));
	}

	[Fact]
	public void LockedLevelAsksToBuyByRegion()
	{
		Phone.CountryIso = "vn";
		ToMenu();
		// A locked level keeps the menu and shows the SMS offer, and the no button closes it. With
		// CountSMS at 10 the offer switches to its free-unlock text.
		Do("click UIRoot chonLV2");
		Assert.StartsWith("[startGame]", Play.Screen());
		Assert.Equal(" Muốn chơi luôn màn này bạn phải mở khóa. Gửi tin nhắn giá 15000VNĐ?", Text(Menu.popUpChonLv[0]));
		Assert.True(Menu.popUpChonLv[2].activeSelf);
		Do("click UIRoot noChonLV");
		Assert.False(Menu.popUpChonLv[2].activeSelf);
		Assert.DoesNotContain("popUpChonLv", Play.Screen());
		PlayerPrefs.SetInt("CountSMS", 10);
		Do("click UIRoot chonLV3");
		Assert.Equal(" Hôm nay bạn đã nhắn đủ 10 tin. Ấn Đồng Ý để được mở khóa màn này miễn phí.", Text(Menu.popUpChonLv[0]));
	}

	[Fact]
	public void LockedLevelOutsideVietnamOffersTheStoreOnly()
	{
		ToMenu();
		// Outside Vietnam a locked level opens popupLVENG with the 0.99 USD store price, and
		// huyIAP2 closes it.
		Assert.Contains("popupLVENG2", Do("click UIRoot chonLV3"));
		Assert.Equal(" Do you want to play this level now? Buy it: 0.99USD", Text(Menu.popupLVENG[5]));
		Do("click UIRoot huyIAP2");
		Assert.False(Menu.popupLVENG[0].activeSelf);
	}

	[Fact]
	public void LevelLeftByRestartOpensAtOnceFromTheMenu()
	{
		ToLevel(2);
		// After leaving level 2 by the pause restart, chonLV2 opens level 2 at once from the menu,
		// and "level" stays 2.
		Assert.StartsWith("[startGame]", Do("click UIRoot ChoiLaiKhiPauseOnClick"));
		Assert.StartsWith("[lv2]", Do("click UIRoot chonLV2"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void TypedLinesReachOnlyWiredButtonsAndEvents()
	{
		ToMenu();
		// Each of these lines names a handler that is not wired to its object, so each throws
		// ArgumentException. Malformed lines return "unknown line" with the text, and ad reports
		// that no ad is shown. The menu remains and CountSMS stays 0.
		Do("click UIRoot chonLV3", "click UIRoot yesChonLV3");
		foreach (string line in new[] { "click UIRoot YesChonLV3Success", "click SMSManager setSMS", "click UIRoot updateData", "event player choiLai", "click player ClickHuyInvite" })
			Assert.Throws<ArgumentException>(() => Do(line));
		Assert.Equal("no ad is on the screen", Do("ad"));
		Assert.StartsWith("unknown line: click UIRoot\n", Do("click UIRoot"));
		Assert.StartsWith("unknown line: key Space x\n", Do("key Space x"));
		Assert.StartsWith("[startGame]", Do("wait 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("CountSMS"));
	}

	[Fact]
	public void SmsPurchaseUnpaidGrantsNothing()
	{
		// With VN Mobifone, the sent text starts with the MBO code. With no send report nothing is
		// granted and CountSMS stays 0.
		Phone.CountryIso = "vn";
		Phone.OperatorName = "VN Mobifone";
		ToMenu();
		Do("click UIRoot chonLV2", "click UIRoot yesChonLV2");
		Assert.StartsWith("MW MBO NAP15 LYTIEULONG-UNLOCKLV2", Phone.SentSMS.Single()[1]);
		Assert.StartsWith("[startGame]", Do("wait 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("CountSMS"));
	}

	[Fact]
	public void SmsPurchasePaidUnlocksTheLevelAndCounts()
	{
		ToMenu();
		// A successful send report through AndroidSMSListener grants the purchase: level 3 opens,
		// CountSMS becomes 1, and level 3 is saved.
		Do("click UIRoot chonLV3", "click UIRoot yesChonLV3");
		Assert.EndsWith("UNLOCKLV3", Phone.SentSMS.Single()[1]);
		new AndroidSMSListener().onNotifySendSMS(true);
		Assert.StartsWith("[lv3]", Do("wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("CountSMS"));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void StorePurchaseUnpaidGrantsNothingPaidUnlocks()
	{
		ToMenu();
		// The store purchase waits for the flow to finish; only a success result dispatched on the
		// manager opens level 2.
		Do("click UIRoot chonLV2", "click UIRoot yesChonLV2IAP");
		Assert.StartsWith("[startGame]", Do("wait 0.1"));
		UM_PurchaseResult paid = new UM_PurchaseResult { isSuccess = true };
		SA_Singleton<UM_InAppPurchaseManager>.instance.dispatch("on_purchase_flow_finished", paid);
		Assert.StartsWith("[lv2]", Do("wait 0.1"));
	}

	[Fact]
	public void SoundButtonsMuteAndRestore()
	{
		ToMenu();
		// SoundOnClick sets mute to 1 and swaps the icons, and MuteOnClick undoes it. Muted again,
		// the level starts at volume 0; the level's mute and then playSound buttons restore 0.5.
		Do("click UIRoot SoundOnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("mute"));
		Assert.True(Shown("Mute"));
		Assert.False(Shown("OnSound"));
		Do("click UIRoot MuteOnClick");
		Assert.Equal(0, PlayerPrefs.GetInt("mute"));
		Assert.True(Shown("OnSound"));
		Do("click UIRoot SoundOnClick");
		PlayerPrefs.SetInt("Help", 1);
		Do("click UIRoot PlayOnClick");
		Assert.Equal(0, AudioListener.volume);
		Do("click mute OnClick");
		Assert.True(Shown("playSound"));
		Do("click playSound OnClick");
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.True(Shown("mute"));
	}

	[Fact]
	public void LanguageButtonsSwitchTextAndArt()
	{
		ToMenu();
		// vietnamese sets L2 0 and clickE 2; english sets L2 1 and swaps the sprites to their _en
		// names. The logo follows LocalizationManager.CurrentLanguage after one frame.
		Do("click UIRoot vietnamese");
		Assert.Equal(0, PlayerPrefs.GetInt("L2"));
		Assert.Equal(2, PlayerPrefs.GetInt("clickE"));
		Assert.Equal("title_vi", Get<UISprite>("LanguageSprite").spriteName);
		Do("click UIRoot english");
		Assert.Equal(1, PlayerPrefs.GetInt("L2"));
		Assert.Equal("title_en", Get<UISprite>("LanguageSprite").spriteName);
		Assert.Equal("button_en", Get<UIButton>("LanguageButton").normalSprite);
		Assert.Equal("logo_en", Get<SpriteRenderer>("Logo").sprite.name);
		I2.Loc.LocalizationManager.CurrentLanguage = "Vietnamese";
		Do("wait 0.1");
		Assert.Equal("logo_vi", Get<SpriteRenderer>("Logo").sprite.name);
	}

	[Fact]
	public void HelpPagesInTheMenu()
	{
		ToMenu();
		// The menu help shows every page sprite, and its exit hides them all.
		Do("click UIRoot OnClickHuongDan");
		Assert.True(Menu.huongdan.All(h => h.GetComponent<UISprite>().enabled));
		Do("click UIRoot OnclickThoatHuongDan");
		Assert.False(Menu.huongdan.Any(h => h.GetComponent<UISprite>().enabled));
	}

	[Fact]
	public void QuitSavesLevelOnePlaysAndGold()
	{
		// thoatGame quits the game. Reload reads the file back, showing that level was reset to 1
		// and CountPlay raised from 4 to 5 on disk.
		PlayerPrefs.SetInt("level", 3);
		PlayerPrefs.SetInt("CountPlay", 4);
		ToMenu();
		Do("click UIRoot thoatGame");
		Assert.True(EngineHost.QuitCalled);
		PlayerPrefs.Reload();
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(5, PlayerPrefs.GetInt("CountPlay"));
	}
}
