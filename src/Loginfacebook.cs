/*
 * Links a Facebook login to a GameSparks account and posts the stored high score. setInit starts
 * Facebook, and Facebooklogin runs when that finishes. Authcallback then hides the login panel,
 * asks Facebook for the user's picture and name to fill the labels, and connects to GameSparks
 * with the Facebook access token. After that connection succeeds, PostScores sends the "highscore"
 * value from PlayerPrefs, cast to an int.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSparks.Api.Requests;
using GameSparks.Core;
using GameSparks.Api.Responses;

public class Loginfacebook : MonoBehaviour {

	int numReconect;

	public GameObject Container_fb;
	public GameObject RefreshLb;
	public GameObject ngui;

	public UITexture profilepic;
	public UILabel UserName;
	public UILabel HighScore;

	private Dictionary<string, string> profile = null;

	public void Awake()
	{
		numReconect = 0;
	}

	public void setInit()
	{
		// Facebooklogin is passed as the callback for when initialisation finishes, so each
		// setInit call leads to a login prompt.
		FB.Init (Facebooklogin);
	}

	public void OnHideUnity (bool On)
	{
		if (!On) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}

	public void Facebooklogin()
	{
		HighScore.text = PlayerPrefs.GetFloat("highscore").ToString();
		FB.Login ("email,publish_actions", Authcallback);
	}

	public void Authcallback(FBResult result)
	{
		if (FB.IsLoggedIn) {
			Debug.Log ("Connecting successful");
			Container_fb.SetActive(false);
			GetUserInfo();
			GameSparkslogin();
			// RefreshLb is shown only when the LV1ButtonController's hsFB flag is set, and
			// ShareAndInvite clears that flag when a share needs a login first.
			if (ngui.GetComponent<LV1ButtonController>().hsFB == true) {
					RefreshLb.SetActive(true);
			}
		} else {
			Debug.Log ("Connecting failed");
			Container_fb.SetActive(true);
		}
	}

	public void GetUserInfo()
	{
		FB.API (Util.GetPictureURL ("me", 130, 130), Facebook.HttpMethod.GET, FuntionGetProfilePic);
		FB.API ("/me?fields=id,name", Facebook.HttpMethod.GET, FuntionGetProfileUName);
	}

	public void FuntionGetProfilePic(FBResult result)
	{
		profilepic.mainTexture = result.Texture;

	}

	public void FuntionGetProfileUName(FBResult result)
	{
		profile = Util.DeserializeJSONProfile (result.Text);
		UserName.text = profile ["name"];
	}

	public void GameSparkslogin()
	{
		// The counter keeps growing across every call since Awake and is never reset on success. A
		// fresh run therefore gets at most five attempts: failures at counts 1 to 4 retry, and the
		// fifth stops.
		numReconect++;
		if (FB.IsLoggedIn) {
			new FacebookConnectRequest ()
				.SetAccessToken (FB.AccessToken)
					.Send ((response) => {
					if (response.HasErrors) {
						Debug.Log ("Something failed with connecting with Facebook");
						if(numReconect < 5)
						{
							GameSparkslogin();
						}
					} else {
						Debug.Log ("Connecting GameSparks successful " + numReconect);
						PostScores((int)PlayerPrefs.GetFloat("highscore"));
					}		
				});
		}
	}

	public void PostScores(int score)
	{
		new LogEventRequest_postscore()
			.Set_score(score)
				.Send((response) => {
				if (response.HasErrors)
				{
					Debug.Log ("Failed");
				}
				else {
					Debug.Log ("Successful");
				}
				
			});
	}
}
