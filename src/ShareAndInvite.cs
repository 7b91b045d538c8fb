/*
 * Handles the Facebook share, score-photo and invite buttons. Each button handler checks
 * FB.IsLoggedIn. If the user is not logged in, it asks the Loginfacebook component on fbManager to
 * init and log in instead of acting. Score sharing captures the screen as a PNG and posts it to
 * "me/photos" with a caption. The invite callback gives a reward when five or more friends are
 * chosen: it refills the player's health, closes the invite popup, resumes time and stores the day
 * of the year in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShareAndInvite : MonoBehaviour {

	public GameObject fbManager;
	public GameObject ngui;
	public GameObject player;
	public GameObject control;
	public Sounds soundManager;
	public string NameLink;
	// Use this for initialization
	void Start () {
		// The stored "Phathien" value picks which of the two feed link titles is used; any nonzero
		// value gives the second one.
		if (PlayerPrefs.GetInt("Phathien") == 0) {
			NameLink = "Lý Tiểu Long - Game hành động hay nhất Việt Nam năm 2015";
		} else {
			NameLink = "Bruce Lee 2015 - The best action game of 2015";
		}
	}
	
	public void Onclick_sharegame()
	{
		if(FB.IsLoggedIn)
		{
			ShareWithFriend();
		} else {
			fbManager.GetComponent<Loginfacebook>().setInit();
		}
	}

	public void Onclick_Invite()
	{
		if(FB.IsLoggedIn)
		{
			InviteToFriend();
		} else {
			fbManager.GetComponent<Loginfacebook>().setInit();
		}
	}

	public void Onclick_sharescore()
	{

		if(FB.IsLoggedIn)
		{
			soundManager.chupAnh.Play();
			Sharehighscore();
		} else {
			fbManager.GetComponent<Loginfacebook>().setInit();
			// Clearing hsFB keeps Authcallback from showing the refresh button after this login.
			ngui.GetComponent<LV1ButtonController>().hsFB = false;
		}
	}

	public void autoShare()
	{
		if (FB.IsLoggedIn) {
			StartCoroutine (TakeScreenshot1 ());
		} else {
			fbManager.GetComponent<Loginfacebook>().setInit();
			// Unlike Onclick_sharescore, the photo is still posted here, because TakeScreenshot1
			// waits until the login finishes.
			StartCoroutine (TakeScreenshot1 ());
			ngui.GetComponent<LV1ButtonController>().hsFB = false;
		}
	}

	public void Sharehighscore()
	{
		StartCoroutine(TakeScreenshot());
	}

	public void ShareWithFriend()
	{
		FB.Feed (link: "https://www.facebook.com/games/?fbs=106&app_id=YOUR_FACEBOOK_APP_ID",
		         linkName: NameLink,
		         linkCaption: "play.google.com",
		         picture: "http://games.example/icongame/icon_lytieulong.png",
		         callback: null);
	}

	private IEnumerator TakeScreenshot()
	{
		// ReadPixels needs the frame fully rendered, so capturing before the end of the frame
		// could read an incomplete screen.
		yield return new WaitForEndOfFrame();
		var snap = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		snap.ReadPixels( new Rect( 0, 0, Screen.width, Screen.height ), 0, 0 );
		snap.Apply();
		
		var screenshot = snap.EncodeToPNG();
		// The PNG bytes are already encoded, so the texture can be destroyed before the upload.
		Destroy(snap);
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
		if (PlayerPrefs.GetInt("Phathien") == 0) {
			wwwForm.AddField("name", "Tôi đang chơi Lý Tiểu Long nè mọi người! \nVào đây mà chiến này https://play.google.com/store/apps/details?id=com.example.kungfugame ! ");
		} else {
			wwwForm.AddField("name", "I'm playing game Bruce Lee! \nHere: https://play.google.com/store/apps/details?id=com.example.kungfugame ! ");
		}
		
		FB.API("me/photos", Facebook.HttpMethod.POST, callBackPostPhoto, wwwForm);
	}
	
	private IEnumerator TakeScreenshot1()
	{
		// Logged out, the photo waits for the login that autoShare starts.
		while (!FB.IsLoggedIn) yield return null;
		yield return new WaitForEndOfFrame();
		var snap = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false );
		snap.ReadPixels( new Rect( 0, 0, Screen.width, Screen.height ), 0, 0 );
		snap.Apply();
		
		var screenshot = snap.EncodeToPNG();
		Destroy(snap);
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
		wwwForm.AddField("name", "Đố ai hơn được tôi đấy. \nVào đây mà chiến này ! https://www.facebook.com/games/?fbs=106&app_id=YOUR_FACEBOOK_APP_ID");
		
		FB.API("me/photos", Facebook.HttpMethod.POST, callBackPostPhoto, wwwForm);
	}

	public void callBackPostPhoto(FBResult result)
	{

	}

	public void InviteToFriend()
	{
		FB.AppRequest(
			message: "Game rất tuyệt! cùng chơi nào.",
			title: "Invite My Friends",
			maxRecipients: 100,
			callback: InvitesFBCallBack);
	}

	public void InvitesFBCallBack(FBResult result)
	{
		if (result != null) 
		{
			var responseObject = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
			// A cancelled or failed request comes back without "to".
			object to = null;
			if (responseObject != null) responseObject.TryGetValue("to", out to);
			var listObjects = to as List<object>;

			// Five or more chosen recipients earn the reward; fewer, or a cancelled dialog, only
			// logs a message.
			if(listObjects != null && listObjects.Count >= 5)
			{
				player.GetComponent<PlayerController>().setHp(100);
				player.GetComponent<PlayerController>().curHpBar = 100;
				player.GetComponent<PlayerController>().popUpInvite[0].SetActive(false);
				control.SetActive(true);
				Time.timeScale = 1;

				player.GetComponent<PlayerController>().isInvite = false;

				ngui.GetComponent<LV1ButtonController>().notpause = false;
				player.GetComponent<PlayerController>().detectActiveInviteFb();
				System.DateTime theTime = System.DateTime.Now;
				// Stores the day number of the year, for example 32 on the first of February,
				// under "FirstTimeToday".
				PlayerPrefs.SetInt("FirstTimeToday", theTime.DayOfYear);
				player.GetComponent<PlayerController>().activeInviteface = false;
				PlayerPrefs.SetInt("activeInviteface", 0);
			} else {
				Debug.Log("Chưa đủ");
			}
		}
	}

	void Update () {
	
	}
}
