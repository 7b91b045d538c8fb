/*
 * Ad controller reachable through the static current field. Start initialises the ad manager and
 * creates a banner. Banners and interstitials are shown only from the second launch on, as tracked
 * by the NumUse preference. Whenever the banner is closed, shown or hidden, a coroutine waits one
 * second and creates a fresh banner, replacing IDbaner.
 */
using UnityEngine;
using System.Collections;

public class StartAmob : MonoBehaviour
{
	public static StartAmob current;
	bool adactive;
	public int IDbaner;
	// Use this for initialization
	void Awake ()
	{
		current = this;
	}

	void Start ()
	{
		SA_Singleton<UM_AdManager>.instance.Init ();
		InnitBanner ();
		// GetInt returns 0 for a missing key, so only the first launch takes this branch.
		if (PlayerPrefs.GetInt ("NumUse") == 0) {
			PlayerPrefs.SetInt ("NumUse", 1);
			adactive = false;
		} else {
			adactive=true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (SA_Singleton<AndroidAdMobController>.instance.closeBanner == true) {
			StartCoroutine (callback ());
			SA_Singleton<AndroidAdMobController>.instance.closeBanner = false;
		}
	}
	
	public void ShowInterstitial ()
	{
		if (adactive == true) {
			SA_Singleton<UM_AdManager>.instance.StartInterstitialAd ();
		}
	}
	
	IEnumerator callback ()
	{
		yield return new WaitForSeconds (1);
		InnitBanner ();
	}
	
	void InnitBanner ()
	{
		IDbaner = SA_Singleton<UM_AdManager>.instance.CreateAdBanner (TextAnchor.UpperCenter);
		SA_Singleton<UM_AdManager>.instance.IsBannerLoaded (IDbaner);
	}
	
	public void showBanner ()
	{
		if (adactive == true) {
			SA_Singleton<UM_AdManager>.instance.ShowBanner (IDbaner);
		}
		StartCoroutine (callback ());
	}
	
	public void destroyBanner ()
	{
		SA_Singleton<UM_AdManager>.instance.HideBanner (IDbaner);
		StartCoroutine (callback ());
	}
}
