/*
 * Trigger zone that, when the player enters, counts a play and shows at most one popup, using
 * saved PlayerPrefs counters so each popup appears once: first a five-star rating prompt, then on
 * a later pass a Facebook share prompt. Both pause the game with timeScale 0 and hide the
 * controls; huyPopup and okPopup undo that, and okPopup also starts the Facebook init, login and
 * feed chain. The L2 preference selects Vietnamese or English text.
 */
using UnityEngine;
using System.Collections;

public class check5stars : MonoBehaviour {
    public GameObject ngui;
	public GameObject player;
    public GameObject[] popupshare;
    public GameObject control;
    private string NameLink;

    // Use this for initialization
    void Start()
    {
        // Phathien 0 picks the Vietnamese link name for the shared feed post; any other value
        // picks English.
        if (PlayerPrefs.GetInt("Phathien") == 0)
        {
            NameLink = "Lý Tiểu Long - Game hành động hay nhất Việt Nam năm 2015";
        }
        else
        {
            NameLink = "Bruce Lee 2015 - The best action game of 2015";
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
	public void setInitShare(){
		// Login runs from the init callback and the feed post from the login callback, and only
		// after a successful login; a failed login just logs and posts nothing.
		FB.Init(FacebookloginShare);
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
	public void ShareWithFriend ()
    {
		FB.Feed(
            linkCaption: "play.google.com",
            picture: "http://www.studio.example/icongame/icon_lytieulong.png",
            link : "https://www.facebook.com/games/?fbs=106&app_id=YOUR_FACEBOOK_APP_ID",
            linkName: NameLink
		);
	}
    public void huyPopup()
    {
        // Resumes time and clears notpause so the level controller treats the game as unpaused
        // again.
        Time.timeScale = 1;
        ngui.GetComponent<LV1ButtonController>().notpause = false;
        popupshare[0].SetActive(false);
        control.SetActive(true);
    }
    public void okPopup()
    {
        // Starts the share chain before closing the popup; it completes later through the Facebook
        // callbacks.
        setInitShare();
        Time.timeScale = 1;
        ngui.GetComponent<LV1ButtonController>().notpause = false;
        popupshare[0].SetActive(false);
        control.SetActive(true);
    }
    IEnumerator delay()
    {
        yield return new WaitForSeconds(2f);
        Time.timeScale = 1;
        ngui.GetComponent<LV1ButtonController>().notpause = false;
        popupshare[0].SetActive(false);
        control.SetActive(true);
        StopCoroutine(delay());
    }
    void OnTriggerEnter2D(Collider2D col){
        print("pref" + PlayerPrefs.GetInt("countPlayTimes"));
        print("share" + PlayerPrefs.GetInt("countPlayTimesShare"));
        if (col.gameObject.tag == "player" )
        {
            // Counts every player entry, even when neither popup shows.
            ngui.GetComponent<LV1ButtonController>().countNumberPlayTimes++;
            print("countnumber: "+ngui.GetComponent<LV1ButtonController>().countNumberPlayTimes);
            // First pass (counter 0): show the rating prompt, raise the counter to 1 and save it,
            // pause, then destroy this trigger so it can't fire again.
            if ((PlayerPrefs.GetInt("countPlayTimes") == 0) )
            {
                ngui.GetComponent<LV1ButtonController>().fiveStars.SetActive(true);
                if (PlayerPrefs.GetInt("L2") == 0)
                {
                    ngui.GetComponent<LV1ButtonController>().fiveStarLabel.GetComponent<UILabel>().text = "Nếu thấy game hay hãy giúp chúng tôi đánh giá 5 sao nhé! Cảm ơn bạn!";
                }
                else
                {
                    ngui.GetComponent<LV1ButtonController>().fiveStarLabel.GetComponent<UILabel>().text = "Help us rate 5 stars! Thank you so much!";
                }
                int a = PlayerPrefs.GetInt("countPlayTimes") + 1;
                print(a);
                PlayerPrefs.SetInt("countPlayTimes", a);
                PlayerPrefs.Save();
                ngui.GetComponent<LV1ButtonController>().notpause = true;
                Time.timeScale = 0;
                ngui.GetComponent<LV1ButtonController>().control.SetActive(false);
                Destroy(gameObject);
            }
            else if ((PlayerPrefs.GetInt("countPlayTimes") == 1) && (PlayerPrefs.GetInt("countPlayTimesShare")==0 ) )
                {
                    // Second pass (counter 1, share flag 0): show the share popup and set the
                    // share flag to 1 so it isn't offered again; this trigger stays in place.
                    Time.timeScale = 0;

                    ngui.GetComponent<LV1ButtonController>().notpause = true;
                    popupshare[0].SetActive(true);
                    control.SetActive(false);
                    if (PlayerPrefs.GetInt("L2") == 0)
                    {
                        popupshare[1].GetComponent<UILabel>().text = "Hãy giúp chúng tôi chia sẻ game Lý Tiểu Long đến bạn bè của bạn trên Facebook. Cảm ơn bạn đã ủng hộ!";
                    }
                    else
                    {
                        popupshare[1].GetComponent<UILabel>().text = "Let's help us share game with your Facebook friends. Thank you for your help!";
                    }
                    PlayerPrefs.SetInt("countPlayTimesShare",1);
                }

        }

    }
}
