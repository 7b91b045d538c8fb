/*
 * Handles Facebook login and posting. setInit and setInitShare call FB.Init, whose callback logs
 * in asking for email and publish_actions; a successful login then runs either the auto post, a
 * feed plus a photo request, or the share feed. autoShare does the auto post once, tracked by the
 * Auto preference, starting login first when needed. Phathien picks the Vietnamese or English link
 * name and photo caption.
 */
using UnityEngine;
using System.Collections;

public class loginFBonStart : MonoBehaviour
{
    public GameObject ngui;
    public GameObject start;
    private string NameLink;
    public void Awake()
    {
            
    }
    void Start()
    {
        if (PlayerPrefs.GetInt("Phathien") == 0)
        {
            NameLink = "Lý Tiểu Long - Game hành động hay nhất Việt Nam năm 2015";
        }
        else
        {
            NameLink = "Bruce Lee 2015 - The best action game of 2015";
        }
    }
    public void setInit()
    {
        FB.Init(Facebooklogin);
    }

    public void OnHideUnity(bool On)
    {
        // true resumes time at scale 1, false pauses at 0.
        if (On)
            Time.timeScale = 1;
        else
            Time.timeScale = 0;
    }

	public void setInitShare(){
        FB.Init(FacebookloginShare);
	}

    public void Facebooklogin()
    {
        FB.Login("email,publish_actions", Authcallback);
    }

	public void FacebookloginShare()
	{
		FB.Login("email,publish_actions", AuthcallbackShare);
	}

	public void AuthcallbackShare(FBResult result){
		if (FB.IsLoggedIn){
			Debug.Log("Connecting successful");
			ShareWithFriend();
		}
		else{
			Debug.Log("Connecting failed");
		}	
	}

    public void Authcallback(FBResult result)
    {
        if (FB.IsLoggedIn)
        {
            Debug.Log("Connecting successful");
            ShareAuto2();
        }
        else
        {
            Debug.Log("Connecting failed");
        }
    }
    public void ShareWithFriend()
    {
        FB.Feed(
            linkCaption: "play.google.com",
            picture: "http://www.studio.example/icongame/icon_lytieulong.png",
            link: "https://www.facebook.com/games/?fbs=106&app_id=YOUR_FACEBOOK_APP_ID",
            linkName: NameLink
        );
    }

    public void ShareAuto2()
    {
        FB.Feed(
            linkCaption: "www.studio.example",
            picture: "https://lh3.googleusercontent.com/ARrT9Il_vPnQGjEaenmra4Z5c3Vo4cGiFidk83IWJD4x5PFU2wghSkw7AEFrvgvSz6s=h900-rw",
            link: "https://www.facebook.com/games/?fbs=106&app_id=YOUR_FACEBOOK_APP_ID",
			linkName: "Lý Tiểu Long - Game hành động hay nhất Việt Nam năm 2015"
        );
        // Sends a POST to me/photos without image data; the result goes to callBackPostPhoto,
        // which does nothing with it.
        FB.API("me/photos",Facebook.HttpMethod.POST, callBackPostPhoto);
    }

    public void autoShare()
    {
        // Auto 0 means not yet posted; once logged in it posts and sets Auto to 1 so later calls
        // do nothing.
        if (FB.IsLoggedIn && PlayerPrefs.GetInt("Auto") == 0)
        {
            StartCoroutine(delayAuto());
            ShareAuto2();
            PlayerPrefs.SetInt("Auto", 1);
        }
        else if (!FB.IsLoggedIn && PlayerPrefs.GetInt("Auto") == 0)
        {
            // When not logged in this starts init and login, whose callback posts through
            // ShareAuto2; Auto stays 0 and hsFB is cleared on the level controller.
            setInit();
            ngui.GetComponent<LV1ButtonController>().hsFB = false;
        }
    }
    IEnumerator delayAuto()
    {
        yield return new WaitForSeconds(3);
        StopCoroutine(delayAuto());
    }

    IEnumerator TakeScreenshot1()
    {
        // Reads pixels only after the frame has rendered, so the capture holds the finished
        // screen.
        yield return new WaitForEndOfFrame();

        // Captures the whole screen as RGB24 without mipmaps, encodes it to PNG, and posts it as
        // the image field to me/photos with a caption chosen by Phathien.
        var snap = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        snap.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        snap.Apply();

        var screenshot = snap.EncodeToPNG();

        var wwwForm = new WWWForm();

        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        if (PlayerPrefs.GetInt("Phathien") == 0)
        {
            wwwForm.AddField("name", "Tôi đang chơi Lý Tiểu Long nè mọi người! \nVào đây mà chiến này https://play.google.com/store/apps/details?id=com.example.kungfugame ! ");
        }
        else
        {
            wwwForm.AddField("name", "I'm playing game Bruce Lee! \nHere: https://play.google.com/store/apps/details?id=com.example.kungfugame ! ");
        }
        
        
        FB.API("me/photos", Facebook.HttpMethod.POST, callBackPostPhoto, wwwForm);

    }

    public void callBackPostPhoto(FBResult result)
    {

    }
	public void push()
	{
		// Cancelling first leaves this newly scheduled notification as the only pending one.
		UM_NotificationController.instance.CancelAllLocalNotifications();
		UM_NotificationController.instance.ScheduleLocalNotification("Hello Locacl", "Local Notification Example", 172800);
	}
}
