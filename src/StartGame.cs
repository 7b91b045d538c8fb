/*
 * Start-screen setup. Awake first resets the daily counters. It then sets the vietnam flag on
 * LV1ButtonController and the Phathien and L2 preferences, based on the SIM country code or,
 * without one, the time zone. Start replaces pending local notifications with one in the matching
 * language and calls changeTab after Awake has set these values.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{
	
	float vol;
	public GameObject goConti, gold, ngui,SMSManager,fbManager;
	public bool shared=false;
	// Use this for initialization

	void Awake ()
	{
		
		detectSMS ();
		// Code vn, or an empty code with daylight name ict, sets Phathien to 0. In every branch,
		// clickE 2 gives L2 0 and clickE 1 gives L2 1. Any other clickE gives 0 in the first two
		// branches and 1 in the last.
		if (SMSManager.GetComponent<SMSManager> ().Countrycode == "vn") {
			ngui.GetComponent<LV1ButtonController> ().vietnam = true;
			PlayerPrefs.SetInt ("Phathien", 0);
			if (PlayerPrefs.GetInt ("clickE") == 2) {
				PlayerPrefs.SetInt ("L2", 0);
			} else if (PlayerPrefs.GetInt ("clickE") == 1) {
				PlayerPrefs.SetInt ("L2", 1);
			} else {
				PlayerPrefs.SetInt ("L2", 0);
			}
			
		} else if (SMSManager.GetComponent<SMSManager> ().Countrycode == string.Empty && System.TimeZone.CurrentTimeZone.DaylightName.ToLower () == "ict") {
			
			ngui.GetComponent<LV1ButtonController> ().vietnam = true;
			PlayerPrefs.SetInt ("Phathien", 0);
			print ("vao phat hien cho nay ");
			if (PlayerPrefs.GetInt ("clickE") == 2) {
				PlayerPrefs.SetInt ("L2", 0);
			} else if (PlayerPrefs.GetInt ("clickE") == 1) {
				PlayerPrefs.SetInt ("L2", 1);
			} else {
				PlayerPrefs.SetInt ("L2", 0);
			}
		} else {
			ngui.GetComponent<LV1ButtonController> ().vietnam = false;
			PlayerPrefs.SetInt ("Phathien", 1);
			print ("vao phat hien ko sim , khác múi ");
			if (PlayerPrefs.GetInt ("clickE") == 2) {
				PlayerPrefs.SetInt ("L2", 0);
			} else if (PlayerPrefs.GetInt ("clickE") == 1) {
				PlayerPrefs.SetInt ("L2", 1);
			} else {
				PlayerPrefs.SetInt ("L2", 1);
			}
		}
	}
	
	void Start ()
	{
		
		print ("phathien" + PlayerPrefs.GetInt ("Phathien"));
		SA_Singleton<UM_NotificationController>.instance.CancelAllLocalNotifications ();
		if (PlayerPrefs.GetInt ("Phathien") == 0) {
			SA_Singleton<UM_NotificationController>.instance.ScheduleLocalNotification ("BruceLee", "Bạn đã tiêu diệt được trùm cuối chưa?", 172800);
		} else {
			SA_Singleton<UM_NotificationController>.instance.ScheduleLocalNotification ("BruceLee", "Have you beaten final boss yet?", 172800);
		}
		ngui.GetComponent<LV1ButtonController> ().changeTab ();
	}
	void detectSMS ()
	{
		// A day of year is never 0, so 0 means the value was never stored. A stored day different
		// from today resets the counters.
		if (PlayerPrefs.GetInt ("FirstTimeToday") != 0) {
			if (System.DateTime.Now.DayOfYear != PlayerPrefs.GetInt ("FirstTimeToday")) {
				PlayerPrefs.SetInt ("CountSMS", 0);
				PlayerPrefs.SetInt ("RemoveAds", 0);
				PlayerPrefs.SetInt ("countPlayTimesShare", 0);
			}
		} else {
			System.DateTime now = System.DateTime.Now;
			PlayerPrefs.SetInt ("FirstTimeToday", now.DayOfYear);
			
		}
		
	}
	// Update is called once per frame
	void Update ()
	{
		// Because this runs every frame, any other change to the global volume lasts one frame at
		// most.
		AudioListener.volume = 0.5f;
	}
}
