// Facebook login, the leaderboard, sharing and invites, the rate prompt, ads (jobs 11-14).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from GameTest's helpers, drives the game with Do command strings, and then
/// checks what FB, GameSparks, PlayerPrefs, Application and the player recorded or show.
/// </summary>
public class SocialTests : GameTest
{
	/// <summary>
	/// Sets the Facebook user and friend list that later login, share and invite clicks read; with
	/// no friends given, params leaves FriendsToPick an empty list.
	/// </summary>
	static void Account(string id, string name, params string[] friends)
	{
		FB.LocalUserId = id;
		FB.LocalUserName = name;
		FB.FriendsToPick = friends.ToList();
	}

	[Fact]
	public void LoginShowsPictureNameAndPostsTheHighScore()
	{
		Account("1001", "Lan");
		// The stored float 1234.9 must come back on the HighScore label as the text "1234.9".
		PlayerPrefs.SetFloat("highscore", 1234.9f);
		ToMenu();
		Do("click UIRoot OnClickFacebook");
		Assert.Contains("highscore1: BEST SCORE", Play.Screen());
		// The setInit output names the logged-in user, and the Facebook login container is hidden
		// afterwards.
		Assert.Contains("UserName: Lan", Do("click fbManager setInit"));
		Assert.False(Find("Container_fb"));
		Assert.Equal("1234.9", Get<UILabel>("HighScore").text);
		Assert.NotNull(Get<UITexture>("ProfilePicture").mainTexture);
		Assert.True(Find("RefreshLb"));
		Assert.Empty(FB.Posts);
		// Logging out removes both the best-score and user-name labels from the screen.
		Do("click UIRoot OnCickThoatFB");
		Assert.DoesNotContain("BEST SCORE", Play.Screen());
		Assert.DoesNotContain("UserName", Play.Screen());
	}

	[Fact]
	public void LoginWithoutAnAccountKeepsTheLoginButton()
	{
		ToMenu();
		Do("click UIRoot OnClickFacebook");
		// With no Account call before it, setInit shows no user name and the login button
		// container stays.
		Assert.DoesNotContain("UserName", Do("click fbManager setInit"));
		Assert.True(Find("Container_fb"));
		Assert.Empty(FB.Posts);
	}

	[Fact]
	public void LeaderboardShowsTheTopTenInOrderOnce()
	{
		ToMenu();
		// Twelve accounts log in one after another, with scores from 100 to 1200;
		// GameSparksServer.Reset runs before each login.
		for (int i = 1; i <= 12; i++) {
			GameSparks.Core.GameSparksServer.Reset();
			Account("id" + i, "Player " + i);
			PlayerPrefs.SetFloat("highscore", i * 100);
			Do("click fbManager setInit");
		}
		// The leaderboard is fetched twice, and the ten-row check shows the second fetch adds no
		// duplicate rows.
		Do("click Leaderboard GetLeaderboard", "click Leaderboard GetLeaderboard");
		LeaderboardEntry[] rows = Find("LeaderboardGrid").GetComponentsInChildren<LeaderboardEntry>();
		Assert.Equal(10, rows.Length);
		// Row 0 holds the top score, 1200 for id12, so the ten rows run from Player 12 down to
		// Player 3 at row 9.
		Assert.Equal(new[] { "1", "Player 12", "1200", "id12" }, new[] { rows[0].Rankstring, rows[0].UserNamestring, rows[0].Scorestring, rows[0].facebookID });
		Assert.Equal("Player 3", rows[9].UserNamestring);
		Assert.Equal("1200", rows[0].GetComponentsInChildren<UILabel>()[2].text);
		// Rows must be laid out at different positions, not stacked on one spot.
		Assert.True(rows[1].transform.localPosition != rows[0].transform.localPosition);
	}

	[Fact]
	public void ShareGameAndScoreWhenLoggedIn()
	{
		Account("1001", "Lan");
		ToLevel();
		// The first share click only logs in and posts nothing; later clicks post.
		Do("click fbManager Onclick_sharegame");
		Assert.Empty(FB.Posts);
		Assert.True(FB.IsLoggedIn);
		// Post 0 is the game link and post 1 a photo upload whose form carries the "name" text.
		Do("click fbManager Onclick_sharegame", "click fbManager Onclick_sharescore");
		Assert.Equal("Bruce Lee 2015 - The best action game of 2015", FB.Posts[0].Fields["linkName"]);
		Assert.Equal("me/photos", FB.Posts[1].Path);
		Assert.StartsWith("I'm playing game Bruce Lee!", (string)FB.Posts[1].Form.fields["name"]);
		Do("click fbManager autoShare");
		Assert.StartsWith("Đố ai hơn được tôi đấy.", (string)FB.Posts[2].Form.fields["name"]);
	}

	[Fact]
	public void AutoShareLoggedOutPostsOnceLoggedIn()
	{
		ToLevel();
		// autoShare while logged out posts nothing yet; after login the single post is the photo,
		// so the sharegame click adds no feed post here.
		Do("click fbManager autoShare");
		Account("1001", "Lan");
		Do("click fbManager Onclick_sharegame");
		Assert.Equal("me/photos", FB.Posts.Single().Path);
	}

	[Fact]
	public void InviteOfFiveFriendsRestoresHpAndClosesThePopup()
	{
		Phone.CountryIso = "vn";
		Account("1001", "Lan", "a", "b", "c", "d", "e");
		ToLevel();
		Hit(6);
		Assert.Equal(60, Player.getHp());
		Do("event Ninja1 Attack", "meet Knife");
		Assert.True(Player.popUpInvite[0].activeSelf);
		Assert.Contains("paused", Play.Screen());
		// The first invite click logs in and the second sends the requests; five friends restore
		// hp to 100, close the popup and unpause.
		Do("click fbManager Onclick_Invite", "click fbManager Onclick_Invite");
		Assert.Equal(100, Player.getHp());
		Assert.False(Player.popUpInvite[0].activeSelf);
		Assert.DoesNotContain("paused", Play.Screen());
		Assert.False(Player.isInvite);
	}

	[Fact]
	public void InviteOfFewerFriendsGivesNothing()
	{
		Account("1001", "Lan", "a", "b", "c", "d");
		ToLevel();
		// With four friends one apprequests post is made, but hp stays at 275.
		Do("event Ninja1 Attack", "meet Knife", "click fbManager Onclick_Invite", "click fbManager Onclick_Invite");
		Assert.Equal("apprequests", FB.Posts.Single().Path);
		Assert.Equal(275, Player.getHp());
	}

	[Fact]
	public void StartMenuAutoShareAndNotification()
	{
		Account("1001", "Lan");
		ToMenu();
		// The first autoShare posts feed then photo and leaves "Auto" at 0; the second sets it to
		// 1.
		Do("click loginFBonStart autoShare");
		Assert.Equal(new[] { "me/feed", "me/photos" }, FB.Posts.Select(p => p.Path));
		Assert.Equal(0, PlayerPrefs.GetInt("Auto"));
		Do("click loginFBonStart autoShare");
		Assert.Equal(1, PlayerPrefs.GetInt("Auto"));
		Do("click loginFBonStart autoShare", "click loginFBonStart setInitShare");
		// After the third autoShare and setInitShare, five posts exist in total.
		Assert.Equal(5, FB.Posts.Count);
		Do("click loginFBonStart push");
		Assert.Equal("Local Notification Example", SA_Singleton<UM_NotificationController>.instance.Scheduled.Single().message);
	}

	[Fact]
	public void RatePromptFirstThenSharePrompt()
	{
		ToLevel();
		// The first trigger shows the five-star popup, pauses the game and removes the trigger
		// object.
		Assert.Contains("fiveStarLabel: Help us rate 5 stars! Thank you so much!", Do("meet RateTrigger"));
		Assert.True(Shown("fiveStars"));
		Assert.Contains("paused", Play.Screen());
		Assert.Null(Find("RateTrigger"));
		Do("click UIRoot Rate5Stars");
		Assert.StartsWith("market://details?id=", Application.OpenedURLs.Single());
		Assert.DoesNotContain("paused", Play.Screen());
		// After a restart the next trigger shows the share prompt instead and counts it in
		// countPlayTimesShare.
		Do("click UIRoot ChoiLaiOnClick", "click UIRoot PlayOnClick", "meet RateTrigger");
		Assert.Contains("popupshare1: Let's help us share game with your Facebook friends.", Play.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("countPlayTimesShare"));
		Account("1001", "Lan");
		// Accepting the share prompt while logged in makes one feed post and closes the prompt.
		Do("click RateTrigger okPopup");
		Assert.Equal("me/feed", FB.Posts.Single().Path);
		Assert.DoesNotContain("popupshare", Play.Screen());
		Do("click UIRoot clickMoreGames");
		Assert.Equal(2, Application.OpenedURLs.Count);
	}

	[Fact]
	public void BannerAndOneInterstitialOnDeath()
	{
		// Every ad test presets NumUse to 1 before entering the level.
		PlayerPrefs.SetInt("NumUse", 1);
		ToLevel();
		UM_AdManager ads = SA_Singleton<UM_AdManager>.instance;
		Assert.Single(ads.Banners);
		// Death followed by half a second shows exactly one interstitial; clicking it is counted
		// in clickAd.
		Player.setHp(0);
		Do("wait 0.5");
		Assert.Equal(1, ads.Interstitials);
		Do("ad");
		Assert.Equal(1, PlayerPrefs.GetInt("clickAd"));
	}

	[Fact]
	public void NoInterstitialOnceTwoSmsArePaid()
	{
		PlayerPrefs.SetInt("NumUse", 1);
		ToLevel();
		// Two SMS purchases, each confirmed through onNotifySendSMS(true), set RemoveAds, so death
		// then shows no interstitial.
		for (int i = 0; i < 2; i++) {
			Do("click UIRoot ChoiLaiSMSOnClick", "click UIRoot muaChoiLai");
			new AndroidSMSListener().onNotifySendSMS(true);
		}
		Player.setHp(0);
		Do("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(0, SA_Singleton<UM_AdManager>.instance.Interstitials);
	}

	[Fact]
	public void AdClickGivesTheItemThePopupNamed()
	{
		PlayerPrefs.SetInt("NumUse", 1);
		ToLevel();
		// After clickNoAdmob the SMS popup is closed and no ad is on screen to click.
		Do("click UIRoot setDameIsTrue", "wait 26", "click UIRoot setDameIsTrue", "click UIRoot clickNoAdmob");
		Assert.False(Player.PopUpSMS[0].activeSelf);
		Assert.Equal("no ad is on the screen", Do("ad"));
		Do("click UIRoot setDameIsTrue");
		Assert.Contains("LVADIAP7: You have 0 gold points. You have not enough 500 gold points to buy Attack boost. Click ads to get this item.", Play.Screen());
		// With 0 gold the popup offers the attack boost through an ad; clicking it sets thump to
		// 60, counts the click and unpauses.
		Do("ad");
		Assert.Equal(60, Player.getThump());
		Assert.Equal(1, PlayerPrefs.GetInt("clickAd"));
		Assert.DoesNotContain("paused", Play.Screen());
	}
}
