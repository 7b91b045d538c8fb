/*
 * Handles the button callbacks for the menus and for play inside a level: the sound toggle, scene
 * loading, level-unlock offers, retries, and the four in-game items (HP healing, defense,
 * invincibility and attack boosts). Scene changes pass state through PlayerPrefs keys such as
 * level, scorce, OldGold and CountSMS. Per-item bool flags (hoimausms, defend, invi, dame,
 * choilai) are raised here and read by other scripts through the matching get methods. Each item
 * button either raises its flag at once, when the score or an ItemFree flag allows it, or freezes
 * time and opens a PopUpSMS dialog. That dialog shows an SMS, IAP or ad tab depending on vietnam,
 * the Phathien pref and the clickAd count. itemID remembers which offer is on screen, so that the
 * codes passed to SMSManager and the banner-click path in Update can send the result back to the
 * matching handler.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Relies on an AudioSource on the same GameObject for the click sound played through the audio
/// property. The level-choice handlers also read a StartController from this GameObject through
/// GetComponent.
/// </summary>
public class LV1ButtonController : MonoBehaviour {
	public static LV1ButtonController current;
	/// <summary>
	/// Set false in Start and true by OnClickFacebook; closing the high-score panel leaves it as it
	/// is.
	/// </summary>
	public bool hsFB;
	private Component[] copVolume;
	private GameObject goPlay;
	public GameObject Player;
	/// <summary>
	/// Retry flag, read through getChoiLai. Start clears it through setChoiLai, and
	/// clickYesChoiLaiSMS raises it after the player accepts a retry.
	/// </summary>
	private bool choilai;
	private bool mana;
	private bool dame;
	private bool defend;
	private bool invi;
	private bool hoimau;

	/// <summary>
	/// Heal request read through getHoiMauSMS. It is raised when the heal is affordable, free,
	/// bought or confirmed, and it is cleared by Start and mauClickNoSMS.
	/// </summary>
	private bool hoimausms;
	/// <summary>
	/// Keeps PlayOnClick and ContinueOnClick from starting a second asynchronous load on a repeated
	/// tap. Only Start sets it back to true, so each scene instance allows exactly one of these
	/// loads.
	/// </summary>
	private bool press;
	/// <summary>
	/// True while a purchase popup holds the game at timeScale 0. Every confirm, cancel, ad-success
	/// and rating handler clears it, and other scripts read it through getNotPause.
	/// </summary>
	public bool notpause;
	/// <summary>
	/// One marker per item, raised when that item's purchase popup opens and cleared by its yes, no
	/// or ad-success handler.
	/// </summary>
	private bool pressHoimau;
	private bool pressInvi;
	private bool pressDame;
	private bool pressDefend;
	/// <summary>
	/// Raised by YesChonLV2Success and YesChonLV3Success. Awake clears chonLV2yes through setLV2,
	/// and getLV2 exposes it.
	/// </summary>
	private bool chonLV2yes;
	private bool chonLV3yes;
	/// <summary>
	/// Tells which offer is on screen: 1 and 2 are the level 2 and level 3 unlocks, 3 heal, 4 invi,
	/// 5 defend, 6 dame, 7 retry and 8 the heal popup. The same numbers are passed to
	/// SMSManager.Caculator_content. Listen_Admob acts only on 3 to 6, and each ad-success handler
	/// sets it back to 0.
	/// </summary>
	public int itemID;
	public bool activeSMS;
	/// <summary>
	/// ItemFree components. The item handlers read fixed slots: free[0].freeMau, free[1].freeInvi,
	/// free[2].freeDefend and free[3].freeDame, so the array needs at least four entries. Start,
	/// OnApplicationQuit and the level-1 exits set all four flags to true on every entry.
	/// </summary>
	public GameObject[] free;
	public bool chonLV2SMS;
	private bool chonLV3SMS;
	/// <summary>
	/// ContinueOnClick hides entry 0 and PlayOnClick hides entry 1; both show entry 2.
	/// disableButton hides all of them.
	/// </summary>
	public GameObject[] listButton;
	public GameObject control;
	public GameObject SMSManager;
	public GameObject getLevel2;
	public GameObject getLevel3;
	public GameObject[] highscore;
	public GameObject[] ScreenButton;
	/// <summary>
	/// Tab parts of the level-unlock dialog. Entries 4 to 7 belong to the SMS tab and 8 to 11 to
	/// the IAP tab, with sprites 0 and 1 and labels 2 and 3 marking the selected tab.
	/// </summary>
	public GameObject[] chonLVbuttonSMSIAP;
	/// <summary>
	/// Tab parts of the retry dialog: entries 4 and 5 are the SMS and IAP bodies, swapped by
	/// clickButtonChoilaiSMS and clickButtonChoilaiIAP.
	/// </summary>
	public GameObject[] choilaiLVbuttonSMSIAP;
	/// <summary>
	/// Tab parts swapped by lvSMS and lvIAP: 4 and 6 for SMS, 5 and 7 for IAP, with sprites 0 and 1
	/// and labels 2 and 3 as the tab highlight.
	/// </summary>
	public GameObject[] LVSMSIAP;
	/// <summary>
	/// Parts of the item popup's IAP and ad tabs, indices 0 to 12. The label at index 7 carries the
	/// text that offers the item for an ad click.
	/// </summary>
	public GameObject[] LVADIAP;
	public GameObject fiveStars;
	public int countNumberPlayTimes=0;
	/// <summary>
	/// Raised by the matching SMS confirm handler. None of these four is cleared anywhere in this
	/// class.
	/// </summary>
	public bool muaMau;
	public bool buyDame;
	public bool buyInvi;
	public bool buyDefend;
	/// <summary>
	/// Copy of the player's score, refreshed on every Update and pasted into the popup texts.
	/// Update still runs at timeScale 0, so the number stays current while a popup is open.
	/// </summary>
	private float soVang;
	/// <summary>
	/// Chooses Vietnamese (true) or English (false) popup texts; vietnamese() and english() set it.
	/// </summary>
	public bool vietnam;
	public GameObject fiveStarLabel;
	public bool clickE;
	public bool clickV;
	public GameObject[] removeAds;
	/// <summary>
	/// Raised by DefendAdSuc, DameAdSuc and InviAdSuc when an ad click pays for the item; none of
	/// them is cleared in this class.
	/// </summary>
	public bool buyInviAd;
	public bool buyDefendAd;
	public bool buyDameAD;
	public int id;
	public int admob_item_id;
	public bool mauAd;
	public bool defendAd;
	public bool dameAD;
	public bool inviAd;


	/// <summary>
	/// Unity runs Awake before the Start of any object in the scene, so the LV2-chosen flag is
	/// already false when other scripts first read getLV2.
	/// </summary>
	void Awake() 
	{
		setLV2 (false);
	}

	/// <summary>
	/// Resets per-scene state. It marks every free item as available again, closes all the popup
	/// markers, clears the item and retry flags, and applies the saved mute preference.
	/// </summary>
	void Start() {
		this.activeSMS = true;
		this.hsFB = false;
		for (int i=0; i<free.Length; i++) {
			this.free [i].GetComponent<ItemFree> ().freeMau = true;
			this.free [i].GetComponent<ItemFree> ().freeDame = true;
			this.free [i].GetComponent<ItemFree> ().freeInvi = true;
			this.free [i].GetComponent<ItemFree> ().freeDefend = true;
		}
		notpause = false;
		// Reopens the load guard so Play or Continue works once in this scene.
		press = true;
		pressHoimau = false;
		pressDame = false;
		pressInvi = false;
		pressDefend = false;

		// These calls clear the flags that other scripts poll, so an item or retry granted in an
		// earlier scene does not carry over.
		setHoiMauSMS(false);
		setDefend (false);
		setDame (false);
		setInvi (false);
		setChoiLai (false);
		goPlay = GameObject.Find ("Play");
		// A mute value of 1 means muted, giving volume 0. Any other value, including the 0 that
		// GetInt returns when the key is absent, gives volume 0.5. The icons and the volume change
		// only when both the Mute and OnSound objects exist in the scene.
		if (PlayerPrefs.GetInt ("mute") == 1) {
			if (GameObject.Find ("Mute") != null && GameObject.Find ("OnSound") != null) {
				GameObject.Find ("Mute").GetComponent<UISprite> ().enabled = true;
				GameObject.Find ("OnSound").GetComponent<UISprite> ().enabled = false;
				AudioListener.volume = 0;
			}
		} else {
			if (GameObject.Find ("Mute") != null && GameObject.Find ("OnSound") != null) {
				GameObject.Find ("Mute").GetComponent<UISprite> ().enabled = false;
				GameObject.Find ("OnSound").GetComponent<UISprite> ().enabled = true;
				AudioListener.volume = 0.5f;
			}
		}

	}



	/// <summary>
	/// Polls two ad-click flags owned by the ad plugins and consumes each one by resetting it. Each
	/// click is counted in the clickAd pref, and once clickAd reaches 3 the purchase popups stop
	/// offering the ad tab.
	/// </summary>
	void Update() {
	
		if (GoogleMobileAd.OnclickAD) {
			// For example, a stored clickAd of 2 becomes 3 here, which ends the ad offers in later
			// popups.
			int clickAds=PlayerPrefs.GetInt("clickAd")+1;
			PlayerPrefs.SetInt("clickAd",clickAds);
			GoogleMobileAd.OnclickAD = false;
			// CountPlay goes back to 1 after any ad click; OnApplicationQuit adds one to it at
			// each quit.
			PlayerPrefs.SetInt ("CountPlay",1);
			print ("vao day");
		}
		// A banner click counts as payment for the open offer. Listen_Admob runs with the current
		// itemID before the flag is reset, so with itemID 5 DefendAdSuc grants defend and closes
		// the popup. With itemID 0 nothing is granted but the click is still counted.
		if (SA_Singleton<AndroidAdMobController>.instance.clickBanner) {
			print ("id ad "+itemID);
			Listen_Admob();
			int clickAds=PlayerPrefs.GetInt("clickAd")+1;
			PlayerPrefs.SetInt("clickAd",clickAds);
			SA_Singleton<AndroidAdMobController>.instance.clickBanner = false;
			PlayerPrefs.SetInt ("CountPlay",1);
			print ("vao click banner " + SA_Singleton<AndroidAdMobController>.instance.clickBanner);
			print ("id ad "+itemID);
		}
		// Keeps soVang in step with the score so the popup texts show the amount held right now.
		soVang = this.Player.GetComponent<PlayerController> ().getScore ();
	}
	/// <summary>
	/// The sound-on icon acts as the mute button. It silences the global listener, swaps the icons
	/// and saves mute=1 so Start restores the muted state in the next scene. The click sound plays
	/// after the volume is already 0.
	/// </summary>
	public void SoundOnClick() {
		AudioListener.volume = 0;
		GameObject.Find ("Mute").GetComponent<UISprite> ().enabled = true;
		GameObject.Find ("OnSound").GetComponent<UISprite> ().enabled = false;
		PlayerPrefs.SetInt ("mute", 1);
		PlayerPrefs.Save ();
		audio.Play ();
	}
	/// <summary>
	/// Reverses SoundOnClick: volume back to 0.5, mute=0 saved, and the OnSound icon shown again.
	/// </summary>
	public void MuteOnClick() {
		AudioListener.volume = 0.5f;
		PlayerPrefs.SetInt ("mute", 0);
		PlayerPrefs.Save ();
		GameObject.Find ("Mute").GetComponent<UISprite> ().enabled = false;
		GameObject.Find ("OnSound").GetComponent<UISprite> ().enabled = true;
		audio.Play ();
	}
	
	/// <summary>
	/// Starts level 1 and carries the saved OldGold into scorce. The other level loaders in this
	/// class write 0 to scorce instead.
	/// </summary>
	public void PlayOnClick() {
		if (press==true) {
			listButton[1].SetActive(false);
			listButton[2].SetActive(true);
			press=false;
			// The asynchronous load completes on later frames, so the pref writes below happen
			// before the new scene takes over.
			Application.LoadLevelAsync ("lv1");
			PlayerPrefs.SetInt ("start",1);
			PlayerPrefs.SetFloat ("scorce",PlayerPrefs.GetFloat ("OldGold"));
			PlayerPrefs.Save ();
			audio.Play ();
		}
	}
	/// <summary>
	/// Reloads the level saved in the level pref with scorce 0; for example, level 3 loads "lv3".
	/// If the key is missing, GetInt returns 0 and the scene name becomes "lv0".
	/// </summary>
	public void ContinueOnClick(){
		if (press==true) {
			listButton[0].SetActive(false);
			listButton[2].SetActive(true);
			press=false;
			Application.LoadLevelAsync ("lv"+PlayerPrefs.GetInt("level"));
			PlayerPrefs.SetFloat ("scorce",0);
			PlayerPrefs.Save ();
			audio.Play ();
		}
	}
/// <summary>
/// Goes back to startGame without touching any prefs.
/// </summary>
public void BoQuaOnClick() {
		Application.LoadLevelAsync ("startGame");
		audio.Play ();
	}
	/// <summary>
	/// Retry from the game-over screen. It counts retries in limitAdmob while Help is 1, saves the
	/// current score as OldGold and reloads startGame synchronously.
	/// </summary>
	public void ChoiLaiOnClick(){
		if (PlayerPrefs.GetInt ("Help") == 1) {
			// limitAdmob is stored as a float and goes up by one per retry, for example from 2 to
			// 3.
			float limitAdmobChoilai=PlayerPrefs.GetFloat ("limitAdmob")+1;
			PlayerPrefs.SetFloat ("limitAdmob",limitAdmobChoilai);

		}
		// OldGold is what PlayOnClick and YesChonLV2Success/YesChonLV3Success later copy into
		// scorce, so the score survives the trip through the start scene.
		PlayerPrefs.SetFloat ("OldGold",this.Player.GetComponent<PlayerController>().getScore());
		PlayerPrefs.Save ();
		Application.LoadLevel ("startGame");
		audio.Play ();
	}
	/// <summary>
	/// Accepts a paid retry. updateData gets 300, a score of 0, 3, 3 and the level number; a level
	/// value outside 1 to 3 skips that call. It then hides the retry dialog and raises choilai.
	/// </summary>
	public void clickYesChoiLaiSMS(){
		if (PlayerPrefs.GetInt ("level") == 1) {
				this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 1);
		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 2);
		}
		if (PlayerPrefs.GetInt ("level") == 3) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 3);
		}
		// Turns off the sprite on every PopUpChoiLaiSMS entry except the last one, and turns off
		// the label on entry 4 inside the same loop.
		for (int i=0; i<this.Player.GetComponent<PlayerController>().PopUpChoiLaiSMS.Length-1; i++) {
			this.Player.GetComponent<PlayerController>().PopUpChoiLaiSMS [i].GetComponent<UISprite> ().enabled = false;
			this.Player.GetComponent<PlayerController>().PopUpChoiLaiSMS [4].GetComponent<UILabel> ().enabled = false;
		}
		setChoiLai (true);
		audio.Play ();
	}
	/// <summary>
	/// Closes the retry dialog by hiding entry 3 and the sprites on entries 2 and 0.
	/// </summary>
	public void clickNoChoiLaiSMS(){
		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [3].SetActive (false);
		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [2].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [0].GetComponent<UISprite> ().enabled = false;
	}
	/// <summary>
	/// Fills in and opens the retry offer. itemID becomes 7, the code SMSManager uses for a retry,
	/// which Listen_Admob ignores.
	/// </summary>
	public void ChoiLaiSMSOnClick(){
		itemID = 7;
		print ("da vao choilaisms");
		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [0].GetComponent<UISprite> ().enabled = true;

		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [6].SetActive (true);
		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [5].SetActive (true);

		// Of the four branches, Phathien 0 shows the SMS tab (entry 1) and makes entry 7
		// transparent, while Phathien 1 shows only the purchase body (entry 4) with entry 7
		// opaque. For a Phathien value other than 0 or 1 none of the branches runs, but the dialog
		// frame below still opens.
		if (vietnam && PlayerPrefs.GetInt ("Phathien") == 0) {
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [7].GetComponent<UISprite>().alpha=0;
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [1].SetActive (true);
			// At 10 or more SMS in CountSMS the text switches from the paid offer to the free one.
			// For example, CountSMS 9 shows the 15000 VND offer and 10 shows the free text.
			if (PlayerPrefs.GetInt("CountSMS")<10) {
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [5].GetComponent<UILabel> ().text = "Bạn có muốn hồi sinh ở điểm dừng chân gần nhất và giữ nguyên điểm số không? Gửi tin nhắn 15000 VNĐ?";
			}
			else {
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [5].GetComponent<UILabel> ().text = "Hôm nay bạn đã gửi 10 tin. Ấn nút đồng ý để nhận hồi sinh ở điểm dừng chân gần nhất và giữ nguyên điểm số hoàn toàn miễn phí.";
			}
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [6].GetComponent<UILabel> ().text = "Bạn có muốn hồi sinh ở điểm dừng chân gần nhất và giữ nguyên điểm số không? Mua với giá 0.99 USD?";
		}
		if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 0)) {
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [1].SetActive (true);
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [7].GetComponent<UISprite>().alpha=0;
			if (PlayerPrefs.GetInt("CountSMS")<10) {
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [5].GetComponent<UILabel> ().text = "Do you want to respawn at the last checkpoint and keep your score ? Send SMS with cost: 15000 VND.";
			}
			else{
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [5].GetComponent<UILabel> ().text = "You sent enough 10 SMS today. Click OK to get free all items!!!";
			}
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [6].GetComponent<UILabel> ().text = "Do you want to respawn at the last checkpoint and keep your score ? Buy it : 0.99 USD?";
		}
		if (vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [7].GetComponent<UISprite>().alpha=1;
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [4].SetActive (true);
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [5].GetComponent<UILabel> ().text = "Bạn có muốn hồi sinh ở điểm dừng chân gần nhất và giữ nguyên điểm số không? Gửi tin nhắn 15000 VNĐ?";
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [6].GetComponent<UILabel> ().text = "Bạn có muốn hồi sinh ở điểm dừng chân gần nhất và giữ nguyên điểm số không? Mua với giá 0.99 USD?";
		}
		if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [4].SetActive (true);
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [7].GetComponent<UISprite>().alpha=1;
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [5].GetComponent<UILabel> ().text = "Do you want to respawn at the last checkpoint and keep your score ? Send SMS with cost: 15000 VND.";
			this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [6].GetComponent<UILabel> ().text = "Do you want to respawn at the last checkpoint and keep your score ? Buy it : 0.99 USD?";
		}

		// The dialog frame and background open in every case, after the texts are set.
		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [3].SetActive (true);
		this.Player.GetComponent<PlayerController> ().PopUpChoiLaiSMS [2].GetComponent<UISprite> ().enabled = true;
	}
	
	/// <summary>
	/// Sends code 1 to SMSManager; yesChonLV3 sends 2. The numbers match the itemID values set by
	/// chonLV2 and chonLV3.
	/// </summary>
	public void yesChonLV2(){
		this.SMSManager.GetComponent<SMSManager> ().Caculator_content (1);


	}
	/// <summary>
	/// Buys the ActiveLV2 product through the in-app purchase manager. The purchase result is
	/// handled outside this method.
	/// </summary>
	public void yesChonLV2IAP(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase("ActiveLV2");
		print ("da chay IAP");
	}
	public void yesChonLV3(){
		this.SMSManager.GetComponent<SMSManager> ().Caculator_content (2);


	}
	public void yesChonLV3IAP(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase("ActiveLV3");
	}
	/// <summary>
	/// Unlock success for level 2. It sets SMSManager.timedelay to 5 and marks level 2 unlocked on
	/// getLevel2's unlockLV, so chonLV2 loads it directly from then on. It then loads level-2
	/// player data and starts lv2 with the gold from OldGold.
	/// </summary>
	public void YesChonLV2Success(){
		this.SMSManager.GetComponent<SMSManager> ().timedelay = 5;
		this.getLevel2.GetComponent<unlockLV> ().getLV2 = true;
		chonLV2yes = true;
		this.Player.GetComponent<PlayerController> ().loadData2 (2);
		Application.LoadLevelAsync ("lv2");
		PlayerPrefs.SetInt ("level", 2);
		PlayerPrefs.SetFloat ("scorce",PlayerPrefs.GetFloat ("OldGold"));
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Unlock success for level 3. It works like YesChonLV2Success, but writes getLV3 on the
	/// unlockLV of getLevel2.
	/// </summary>
	public void YesChonLV3Success(){
		this.SMSManager.GetComponent<SMSManager> ().timedelay = 5;
		this.getLevel2.GetComponent<unlockLV> ().getLV3 = true;
		chonLV3yes = true;
		this.Player.GetComponent<PlayerController> ().loadData2 (3);
		Application.LoadLevelAsync ("lv3");
		PlayerPrefs.SetInt ("level", 3);
		PlayerPrefs.SetFloat ("scorce",PlayerPrefs.GetFloat ("OldGold"));
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Closes the SMS unlock dialog by hiding its frame (entry 2) and the sprites on entries 4 and
	/// 3.
	/// </summary>
	public void noChonLV(){
		GetComponent<StartController>().popUpChonLv[2].SetActive(false);
		GetComponent<StartController>().popUpChonLv[4].GetComponent<UISprite>().enabled=false;
		GetComponent<StartController>().popUpChonLv[3].GetComponent<UISprite>().enabled=false;
	}
	
	/// <summary>
	/// Level 1 has no lock. It loads synchronously and starts with a score of 0.
	/// </summary>
	public void chonLV1(){
		Application.LoadLevel ("lv1");
		PlayerPrefs.SetInt ("level", 1);
		PlayerPrefs.SetFloat ("scorce",0);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// itemID 1 marks the level-2 unlock as the open offer. A locked level opens a dialog, and an
	/// unlocked one loads straight away with a score of 0.
	/// </summary>
	public void chonLV2(){
		itemID = 1;
		if (!getLevel2.GetComponent<unlockLV> ().getLV2) {
			// Phathien 0 uses popUpChonLv with an SMS label (entry 0) and a purchase label (entry
			// 5). Sprites 1 and 8 are turned on and 6 and 7 off, the reverse of chonLV3, so the
			// same dialog serves both levels.
			if (vietnam && PlayerPrefs.GetInt ("Phathien") == 0) {
				GetComponent<StartController> ().popUpChonLv [2].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [4].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [1].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [8].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [6].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [7].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [3].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [0].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [5].SetActive (true);
				if (PlayerPrefs.GetInt ("CountSMS") < 10) {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " Muốn chơi luôn màn này bạn phải mở khóa. Gửi tin nhắn giá 15000VNĐ?";
				} else {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " Hôm nay bạn đã nhắn đủ 10 tin. Ấn Đồng Ý để được mở khóa màn này miễn phí.";
				}
				GetComponent<StartController> ().popUpChonLv [5].GetComponent<UILabel> ().text = " Muốn chơi luôn màn này bạn phải mở khóa. Mua với giá 0.99USD?";
			}

			// Phathien 1 uses the purchase-only dialog popupLVENG, where panel 1 belongs to level
			// 2 and panel 2 to level 3.
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				GetComponent<StartController> ().popupLVENG [0].SetActive (true);
				GetComponent<StartController> ().popupLVENG [1].SetActive (true);
				GetComponent<StartController> ().popupLVENG [4].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popupLVENG [5].GetComponent<UILabel> ().text = " Do you want to play this level now? Buy it: 0.99USD";
			}
			if (vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				GetComponent<StartController> ().popupLVENG [0].SetActive (true);
				GetComponent<StartController> ().popupLVENG [1].SetActive (true);
				GetComponent<StartController> ().popupLVENG [5].GetComponent<UILabel> ().text = "  Muốn chơi luôn màn này bạn phải mở khóa. Mua với giá 0.99USD?";
				GetComponent<StartController> ().popupLVENG [4].GetComponent<UISprite> ().enabled = true;
			}

			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 0)) {
				GetComponent<StartController> ().popUpChonLv [2].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [4].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [1].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [8].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [6].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [7].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [3].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [0].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [5].SetActive (true);
				// CountSMS below 10 shows the paid SMS text; from 10 upward the dialog offers the
				// unlock for free.
				if (PlayerPrefs.GetInt ("CountSMS") < 10) {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " Do you want to play this level now? Send SMS with cost 15000 VND.";
				} else {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " You sent enough 10 SMS today. Click OK to unlock free this level.";
				}

				GetComponent<StartController> ().popUpChonLv [5].GetComponent<UILabel> ().text = "  Do you want to play this level now? Buy it: 0.99USD";
			}
		}
		else {
			Application.LoadLevelAsync ("lv2");
			PlayerPrefs.SetInt ("level", 2);
			PlayerPrefs.SetFloat ("scorce",0);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Closes the purchase-only level dialog, hiding both level panels along with the frame and the
	/// sprite on entry 4.
	/// </summary>
	public void huyIAP2(){
		GetComponent<StartController>().popupLVENG[0].SetActive(false);
		GetComponent<StartController>().popupLVENG[1].SetActive(false);
		GetComponent<StartController>().popupLVENG[2].SetActive(false);
		GetComponent<StartController>().popupLVENG[4].GetComponent<UISprite>().enabled=false;
	}
	
	/// <summary>
	/// Same flow as chonLV2 for level 3. It reads getLevel3's unlockLV, swaps in sprites 6 and 7
	/// and uses popupLVENG panel 2.
	/// </summary>
	public void chonLV3(){
		itemID = 2;
		if (!getLevel3.GetComponent<unlockLV> ().getLV3) {
			if (vietnam && PlayerPrefs.GetInt ("Phathien") == 0) {
				GetComponent<StartController> ().popUpChonLv [2].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [4].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [1].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [8].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [6].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [7].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [3].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [0].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [5].SetActive (true);
				if (PlayerPrefs.GetInt ("CountSMS") < 10) {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " Muốn chơi luôn màn này bạn phải mở khóa. Gửi tin nhắn giá 15000VNĐ?";
				} else {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " Hôm nay bạn đã nhắn đủ 10 tin. Ấn Đồng Ý để được mở khóa màn này miễn phí.";
				}
				GetComponent<StartController> ().popUpChonLv [5].GetComponent<UILabel> ().text = " Muốn chơi luôn màn này bạn phải mở khóa. Mua với giá 0.99 USD?";
			}

			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				GetComponent<StartController> ().popupLVENG [0].SetActive (true);
				GetComponent<StartController> ().popupLVENG [2].SetActive (true);
				GetComponent<StartController> ().popupLVENG [4].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popupLVENG [5].GetComponent<UILabel> ().text = " Do you want to play this level now? Buy it: 0.99USD";
			}
			if (vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				GetComponent<StartController> ().popupLVENG [0].SetActive (true);
				GetComponent<StartController> ().popupLVENG [2].SetActive (true);
				GetComponent<StartController> ().popupLVENG [4].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popupLVENG [5].GetComponent<UILabel> ().text = " Muốn chơi luôn màn này bạn phải mở khóa. Mua với giá 0.99 USD?";
				print ("vao TH 0-1 lv3");
			}
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 0)) {
				GetComponent<StartController> ().popUpChonLv [2].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [4].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [1].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [8].GetComponent<UISprite> ().enabled = false;
				GetComponent<StartController> ().popUpChonLv [6].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [7].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [3].GetComponent<UISprite> ().enabled = true;
				GetComponent<StartController> ().popUpChonLv [0].SetActive (true);
				GetComponent<StartController> ().popUpChonLv [5].SetActive (true);
				if (PlayerPrefs.GetInt ("CountSMS") < 10) {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " Do you want to play this level now? Send SMS with cost 15000 VND.";
				} else {
					GetComponent<StartController> ().popUpChonLv [0].GetComponent<UILabel> ().text = " You sent enough 10 SMS today. Click OK to unlock free this level.";
				}
				GetComponent<StartController> ().popUpChonLv [5].GetComponent<UILabel> ().text = " Do you want to play this level now? Buy it: 0.99USD";
			}
		}
		else {
			Application.LoadLevelAsync ("lv3");
			PlayerPrefs.SetInt ("level", 3);
			PlayerPrefs.SetFloat ("scorce",0);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Restart from the pause menu. updateData receives the current score instead of 0, so the gold
	/// is kept. For levels 2 and 3 the unlock flag is set so the level can be entered again without
	/// a new unlock.
	/// </summary>
	public void ChoiLaiKhiPauseOnClick(){
		if (PlayerPrefs.GetInt ("level") == 1) {
			PlayerPrefs.SetInt ("level", 1);
						this.Player.GetComponent<PlayerController> ().updateData (300f, this.Player.GetComponent<PlayerController> ().getScore (), 3, 3, 1);
				}
		if (PlayerPrefs.GetInt ("level") == 2) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, this.Player.GetComponent<PlayerController> ().getScore (), 3, 3, 2);
			getLevel2.GetComponent<unlockLV> ().getLV2 = true;
				}
		if (PlayerPrefs.GetInt ("level") == 3) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, this.Player.GetComponent<PlayerController> ().getScore (), 3, 3, 3);
			getLevel3.GetComponent<unlockLV>().getLV3=true;
				}

		// Stores the score so PlayOnClick or a level unlock can carry it into scorce after
		// startGame loads.
		PlayerPrefs.SetFloat ("OldGold",this.Player.GetComponent<PlayerController>().getScore());
		Application.LoadLevel ("startGame");
		audio.Play ();
	}
	
	/// <summary>
	/// Restart after a win. Level 1 keeps its score and makes all free items available again, while
	/// levels 2 and 3 reset the score to 0.
	/// </summary>
	public void ChoiLaiKhiWinOnClick(){
		if (PlayerPrefs.GetInt ("level") == 1) {
				this.Player.GetComponent<PlayerController> ().updateData (300f, this.Player.GetComponent<PlayerController> ().getScore (), 3, 3, 1);
			
				for (int i=0; i<free.Length; i++) {
					this.free [i].GetComponent<ItemFree> ().freeMau = true;
					this.free [i].GetComponent<ItemFree> ().freeDame = true;
					this.free [i].GetComponent<ItemFree> ().freeInvi = true;
					this.free [i].GetComponent<ItemFree> ().freeDefend = true;
				}
		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 2);
				}
		if (PlayerPrefs.GetInt ("level") == 3) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 3);
				}
	
		// Closes the GameController's db before the scene changes.
		GameObject.Find ("GameController").GetComponent<GameController> ().db.Close ();
		Application.LoadLevel ("startGame");
		audio.Play ();
	}
	
	/// <summary>
	/// Quit from inside a level. It zeroes the score for levels 1 to 3, restores the free items on
	/// level 1 and closes the db before quitting. Application.Quit does nothing in the editor.
	/// </summary>
	public void ThoatOnClick(){
		if (PlayerPrefs.GetInt ("level") == 1) {
				this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 1);
			
				for (int i=0; i<free.Length; i++) {
					this.free [i].GetComponent<ItemFree> ().freeMau = true;
					this.free [i].GetComponent<ItemFree> ().freeDame = true;
					this.free [i].GetComponent<ItemFree> ().freeInvi = true;
					this.free [i].GetComponent<ItemFree> ().freeDefend = true;
				}
		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 2);
				}
		if (PlayerPrefs.GetInt ("level") == 3) {
			this.Player.GetComponent<PlayerController> ().updateData (300f, 0, 3, 3, 3);
				}
	
		GameObject.Find ("GameController").GetComponent<GameController> ().db.Close ();
		audio.Play ();
		Application.Quit();
	}
	
	/// <summary>
	/// Freezes time only when it is running at normal speed; calling it while already frozen
	/// changes nothing.
	/// </summary>
	public void pause(){
		audio.Play ();
			if (Time.timeScale == 1) {
			
				Time.timeScale = 0;
			
			}
		}
	
	public void setChoiLai(bool x){
		choilai = x;
	}
	
	public bool getChoiLai(){
		return choilai;
	}
	
	/// <summary>
	/// Resumes only from a full freeze, so a timeScale other than 0 is left as it is.
	/// </summary>
	public void tatManHinhPause(){
		audio.Play ();
			if (Time.timeScale == 0) {
			
				Time.timeScale = 1;
			
			}
		}
	
	/// <summary>
	/// Quits straight away, without the updateData and db.Close steps that ThoatOnClick performs.
	/// </summary>
	public void thoatGame(){
		audio.Play ();
		Application.Quit ();
	}
	
	/// <summary>
	/// The SMS purchase entry points send codes 3 to 7 to SMSManager: 3 heal, 4 invi, 5 defend, 6
	/// dame and 7 retry.
	/// </summary>
	public void muaHoimau(){
		this.SMSManager.GetComponent<SMSManager>().Caculator_content(3);
				
	}
	public void muaHoimauIAP(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase ("muaMau");
	}
	public void muaInvi(){
		this.SMSManager.GetComponent<SMSManager>().Caculator_content(4);
	}
	public void muaInviIAP(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase ("muaInvi");
	}
	public void muaDefend(){
		this.SMSManager.GetComponent<SMSManager>().Caculator_content(5);
	}
	public void muaDefendIAP(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase ("muaDefend");
	}
	public void muaDame(){
		this.SMSManager.GetComponent<SMSManager>().Caculator_content(6);
	}
	public void muaDameIAP(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase ("muaDame");
	}
	public void muaChoiLai(){
		this.SMSManager.GetComponent<SMSManager> ().Caculator_content (7);
	}
	public void muaChoiLaiIAP(){
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase ("choiLai");
	}

	/// <summary>
	/// Sends code 8, the heal bought from the invite popup, to SMSManager.
	/// </summary>
	public void muaHoimauPOPUP(){
		this.SMSManager.GetComponent<SMSManager> ().Caculator_content (8);
	}
	/// <summary>
	/// Uses the same muaMau product as muaHoimauIAP; only itemID 8 tells this purchase apart from
	/// the regular heal.
	/// </summary>
	public void muaHoimauPOPUPIAP(){
		itemID = 8;
		SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase ("muaMau");
	}
	public void setHoiMauSMS(bool x){
		hoimausms = x;
	}
	/// <summary>
	/// Heal decision, checked in this order. With 400 or more gold and no free heal, the flag is
	/// raised. A free heal raises it regardless of score. Otherwise, when the player's isMau is
	/// set, the purchase popup opens. For example: score 450 and freeMau false raises the flag;
	/// score 100 and freeMau true raises it; score 100, freeMau false and isMau true opens the
	/// popup; if isMau is false nothing happens.
	/// </summary>
	public void setHoiMauSMSIsTrue(){
		itemID = 3;
		print (free [0].GetComponent<ItemFree> ().freeMau);
		if ((this.Player.GetComponent<PlayerController>().getScore() >= 400f) && (!free [0].GetComponent<ItemFree> ().freeMau)) {
			audio.Play ();
			hoimausms = true;
		
		} else if (free [0].GetComponent<ItemFree> ().freeMau) {
			audio.Play();
			hoimausms = true;
		
		}else if((this.Player.GetComponent<PlayerController>().isMau) && (!free [0].GetComponent<ItemFree> ().freeMau)) {
			// Entry 7 is the heal icon. The defend, invi and dame popups use entries 3, 5 and 1 in
			// the same role.
			this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=true;
			notpause = true;
			pressHoimau=true;
			// Freezes only if time is running, so a popup opened while paused leaves timeScale at
			// 0.
			if (Time.timeScale == 1) {
				
				Time.timeScale = 0;
				
			}
			// The banner and the ad tab appear only while Phathien is 1 and fewer than 3 ad clicks
			// have been counted. A banner click is then picked up by Update and routed through
			// Listen_Admob with itemID 3.
			if((PlayerPrefs.GetInt("Phathien")==1)  && (PlayerPrefs.GetInt("clickAd")<3) ){
				StartAmob.current.showBanner();
				clickButtonAdmob();
			}
			this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[8].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[15].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=true;
			LVADIAP [11].GetComponent<UISprite>().enabled=true;
			
			control.SetActive (false);
			this.Player.GetComponent<PlayerController>().PopUpSMS[9].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[11].SetActive(true);
			
			// Four branches over vietnam and Phathien. Phathien 0 fills the SMS label (entry 9),
			// worded by CountSMS, and the purchase label (entry 11). Phathien 1 fills label 11
			// and, while clickAd is below 3, writes the ad offer into LVADIAP[7]; from 3 clicks on
			// it switches to the IAP tab and makes entry 16 opaque.
			if (vietnam && PlayerPrefs.GetInt ("Phathien") == 0) {

				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				
				if (PlayerPrefs.GetInt("CountSMS")<10) {
				// soVang is a float and is concatenated in its default string form, for example
				// "350".
				this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 400 vàng để mua vật phẩm hồi máu này. Nhắn tin với giá 15000 VNĐ để mua 900 vàng?";
				}
				else {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Hôm nay bạn đã nhắn đủ 10 tin. Ấn Đồng Ý để nhận trang bị hoàn toàn miễn phí.";
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 400 vàng để mua vật phẩm hồi máu này. Mua 900 vàng với giá 0.99USD?";
			}
			
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  + " gold points. You have not enough 400 gold points to buy HP healing item. Buy 900 gold points : 0.99 USD";
				if (PlayerPrefs.GetInt ("clickAd") < 3) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel> ().text = "You have " + soVang + " gold points. You have not enough 400 gold points to buy HP healing item. Click ads to get this item.";
				} else {
					clickButtonIAPL1();
					
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
			}
			if (vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 400 vàng để mua vật phẩm hồi máu này. Mua 900 vàng với giá 0.99USD?";
				if (PlayerPrefs.GetInt ("clickAd")<3){
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 400 vàng để mua vật phẩm hồi máu này. Ấn quảng cáo để hồi máu.";
				}
				else{
					clickButtonIAPL1();
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
				
			}
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 0)) {
				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				if (PlayerPrefs.GetInt("CountSMS")<10) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 400 gold points to buy HP healing item. Send SMS with cost: 15000 VND to buy 900 gold points.";
				}
				else{
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You sent enough 10 SMS today. Click OK to get this item free.";
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 400 gold points to buy HP healing item. Buy 900 gold points : 0.99 USD";
			}
			
		
		
		}
	}
	
	public bool getNotPause(){
		return notpause;
	}
	
	public bool getHoiMauSMS(){
		return hoimausms;
	}
	/// <summary>
	/// Raises the heal flag directly, without the gold or free checks that setHoiMauSMSIsTrue
	/// makes.
	/// </summary>
	public void hoimauSMSOnclick(){
		audio.Play();
		setHoiMauSMS (true);
	}
	
	/// <summary>
	/// Confirms the heal purchase. It raises hoimausms and muaMau and resumes time at 1. The banner
	/// is destroyed only under the same Phathien and clickAd condition under which the popup showed
	/// it.
	/// </summary>
	public void mauClickYesSMS(){
		muaMau = true;
		pressHoimau = false;
		hoimausms=true;
		Time.timeScale=1;
		notpause=false;
		if((PlayerPrefs.GetInt("Phathien")==1) && (PlayerPrefs.GetInt("clickAd")<3)){
			StartAmob.current.destroyBanner();
		}
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[8].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[15].GetComponent<UISprite>().enabled=false;
		
		
	}
	/// <summary>
	/// Confirms the invite popup with a full restore: 3 lives, 300 HP, a full bar and life slots 1
	/// and 2 marked. The hoimauSMS coroutine is started on this component, so it runs only while
	/// this component's GameObject stays active.
	/// </summary>
	public void mauPopupClickYes(){
		this.Player.GetComponent<PlayerController> ().isMau = false;
		this.Player.GetComponent<PlayerController> ().popUpInvite [0].SetActive (false);
		Time.timeScale=1;
		notpause=false;
		
		this.Player.GetComponent<PlayerController> ().setTotalLive (3);
		this.Player.GetComponent<PlayerController>().setHp(300);
		this.Player.GetComponent<PlayerController>().curHpBar=100;
		this.Player.GetComponent<PlayerController> ().arrayLives [2] = true;
		this.Player.GetComponent<PlayerController> ().arrayLives [1] = true;
		StartCoroutine (this.Player.GetComponent<PlayerController> ().hoimauSMS ());
	}
	
	/// <summary>
	/// Declines the heal. It clears hoimausms so no heal is applied, resumes time and hides the
	/// popup parts that the confirm path also hides.
	/// </summary>
	public void mauClickNoSMS(){
		StartAmob.current.destroyBanner ();
		pressHoimau = false;
		hoimausms = false;
		notpause = false;
		Time.timeScale = 1;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[8].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[15].GetComponent<UISprite>().enabled=false;
		
	}
	
	public void setDefend(bool x){
		defend = x;
	}
	
	/// <summary>
	/// Defend costs 500 gold and reads free[2].freeDefend and the player's isDefend, following the
	/// heal pattern. The comparison is &gt;=, so exactly 500 gold is enough.
	/// </summary>
	public void setDefendIsTrue(){
		itemID = 5;
		if ((this.Player.GetComponent<PlayerController>().getScore() >= 500f) && (!free [2].GetComponent<ItemFree> ().freeDefend)) {
			audio.Play ();
			defend = true;
		}else if (free [2].GetComponent<ItemFree> ().freeDefend) {
			audio.Play ();
			defend = true;
		}
		else if ((!free [2].GetComponent<ItemFree> ().freeDefend) && (this.Player.GetComponent<PlayerController>().isDefend)) {
			this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=true;
			notpause = true;
			pressDefend=true;
			if (Time.timeScale == 1) {
				
				Time.timeScale = 0;
				
			}
			// The banner is shown under the same condition as in the heal popup, and
			// defendClickYesSMS checks that condition again before destroying it.
			if((PlayerPrefs.GetInt("Phathien")==1) && (PlayerPrefs.GetInt("clickAd")<3)){
				StartAmob.current.showBanner();
				clickButtonAdmob();
			}
			this.Player.GetComponent<PlayerController>().PopUpSMS[9].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[11].SetActive(true);
			if (vietnam && PlayerPrefs.GetInt ("Phathien") == 0) {
				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				if (PlayerPrefs.GetInt("CountSMS")<10) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 500 vàng để mua vật phẩm khiên tăng phòng thủ này. Nhắn tin với giá 15000 VNĐ để mua 900 vàng";
				}
				else{
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Hôm nay bạn đã nhắn đủ 10 tin nhắn. Ấn ĐỒNG Ý để nhận trang bị này miễn phí.";
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 500 vàng để mua vật phẩm khiên tăng phòng thủ này. Mua 900 vàng với giá 0.99 USD?";
			}
			// With Phathien 1, the clickAd count below 3 chooses the ad text in LVADIAP[7]. From 3
			// clicks on, clickButtonIAPL1 switches to the IAP tab and entry 16 is made opaque.
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				if (PlayerPrefs.GetInt ("clickAd") < 3) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel> ().text = "You have " + soVang  + " gold points. You have not enough 500 gold points to buy Defense boost. Click ads to get this item.";
				} else {
					clickButtonIAPL1();
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  + " gold points. You have not enough 500 gold points to buy Defense boost. Buy 900 gold points: 0.99 USD.";
			}
			if (vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				if (PlayerPrefs.GetInt ("clickAd") < 3) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel> ().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 500 vàng để mua vật phẩm khiên tăng phòng thủ này. Ấn vào quảng cáo để nhận trang bị này.";
				} else {
					clickButtonIAPL1();
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 500 vàng để mua vật phẩm khiên tăng phòng thủ này. Mua 900 vàng với giá 0.99 USD?";
			}
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 0)) {
				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				if (PlayerPrefs.GetInt("CountSMS")<10) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 500 gold points to buy Defense boost. Send SMS with cost: 15000 VND to buy 900 gold points.";
				}
				else{
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You sent enough 10 SMS today. Click OK to get this item free.";
				}
				
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 500 gold points to buy Defense boost. Buy 900 gold points: 0.99 USD.";
				
				
				
				
				
			}
			// The popup body opens after the texts are written. Defend uses entries 13 and 4, heal
			// uses 8 and 15, invi uses 14 and 6, and dame uses 12 and 2, with entry 10 shared.
			this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[13].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[4].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=true;
			control.SetActive (false);
		}
	}
	public bool getDefend(){
		return defend;
	}
	public void defendOnclick(){
		audio.Play();
		setDefend (true);
	}
	/// <summary>
	/// Confirms the defend purchase. It raises defend and buyDefend, resumes time and closes the
	/// popup, including the heal, dame and invi icons.
	/// </summary>
	public void defendClickYesSMS(){
		buyDefend=true;
		notpause=false;
		defend= true;
		pressDefend=false;
		Time.timeScale=1;
		
		if((PlayerPrefs.GetInt("Phathien")==1) && (PlayerPrefs.GetInt("clickAd")<3)){
			StartAmob.current.destroyBanner ();
		}
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[4].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[13].GetComponent<UISprite>().enabled=false;
		
		
	}
	
	/// <summary>
	/// Declines defend. It clears the defend flag so no shield is applied, resumes time and hides
	/// every part the popup may have shown.
	/// </summary>
	public void defendClickNoSMS(){
		StartAmob.current.destroyBanner ();
		notpause=false;
		pressDefend = false;
		defend = false;
		Time.timeScale=1;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[4].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[13].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		
		
	}
	
	public void setInvi(bool x){
		invi = x;
	}
	
	
	/// <summary>
	/// Invincibility costs 800 gold and reads free[1].freeInvi and the player's isInvi. For
	/// example, a score of 799 with no free use opens the popup when isInvi is set.
	/// </summary>
	public void setInviIsTrue(){
		itemID = 4;
		if ((this.Player.GetComponent<PlayerController>().getScore() >= 800f) && (!free [1].GetComponent<ItemFree> ().freeInvi)) {
			audio.Play ();
			invi = true;

		}else if (free [1].GetComponent<ItemFree> ().freeInvi) {
			audio.Play ();
			invi = true;
		}
		else if ((!free [1].GetComponent<ItemFree> ().freeInvi) && (this.Player.GetComponent<PlayerController>().isInvi)) {
			this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=true;
			notpause = true;
			pressInvi = true;
			if (Time.timeScale == 1) {
				
				Time.timeScale = 0;
				
			}
			if((PlayerPrefs.GetInt("Phathien")==1) && (PlayerPrefs.GetInt("clickAd")<3)){
				StartAmob.current.showBanner();
				clickButtonAdmob();
			}
			
			this.Player.GetComponent<PlayerController>().PopUpSMS[9].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[11].SetActive(true);
			if (vietnam && PlayerPrefs.GetInt ("Phathien") == 0) {
				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				if (PlayerPrefs.GetInt("CountSMS")<10) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 800 vàng để mua trạng thái bất bại. Nhắn tin với giá 15000 VNĐ để mua 900 vàng";
				}
				else{
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Hôm nay bạn đã nhắn đủ 10 tin. Ấn Đồng Ý để nhận trang bị hoàn toàn miễn phí.";
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 800 vàng để mua trạng thái bất bại. Mua 900 vàng với giá 0.99USD?";
				print ("inviTH1");
			}
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 0)) {
				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				if (PlayerPrefs.GetInt("CountSMS")<10) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 800 gold points to buy Invincible Status. Send SMS with cost: 15000 VND to buy 900 gold points.";
				}
				else{
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You sent enough 10 SMS today. Click OK to get this item free.";
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 800 gold points to buy Invincible Status. Buy 900 gold points: 0.99 USD";
				print ("inviTH2");
			}
			// With Phathien 1, the ad offer appears while clickAd is below 3; after that the IAP
			// tab is chosen and entry 16 is made opaque.
			if (vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				if (PlayerPrefs.GetInt ("clickAd") < 3) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel> ().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 800 vàng để mua trạng thái bất bại. Ấn quảng cáo để nhận trang bị này.";
				} else {
					clickButtonIAPL1();
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 800 vàng để mua trạng thái bất bại. Mua 900 vàng với giá 0.99USD?";
				print ("inviTH3");
			}
			if (!vietnam && (PlayerPrefs.GetInt ("Phathien") == 1)) {
				if (PlayerPrefs.GetInt ("clickAd") < 3) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel> ().text = "You have " + soVang  + " gold points. You have not enough 800 gold points to buy Invincible Status. Click ads to get this item.";
				} else {
					clickButtonIAPL1();
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  + " gold points. You have not enough 800 gold points to buy Invincible Status. Buy 900 gold points: 0.99 USD";
				print ("inviTH4");
				
				
			}
			
			this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[14].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[6].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=true;
			control.SetActive (false);
		}
	}
	
	public bool getInvi(){
		return invi;
	}
	
	public void inviOnclick(){
		audio.Play();
		setInvi (true);
	}
	/// <summary>
	/// Confirms the invincibility purchase. It raises invi and buyInvi, resumes time and closes the
	/// popup along with all four item icons.
	/// </summary>
	public void inviClickYesSMS(){
		buyInvi=true;
		notpause = false;
		pressInvi=false;
		invi=true;
		Time.timeScale=1;
		if((PlayerPrefs.GetInt("Phathien")==1) && (PlayerPrefs.GetInt("clickAd")<3)){
			StartAmob.current.destroyBanner();
		}
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[6].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[14].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
	}
	
	/// <summary>
	/// Declines invincibility. It clears invi, resumes time and destroys the banner whatever the ad
	/// state is.
	/// </summary>
	public void inviClickNoSMS(){
		StartAmob.current.destroyBanner ();
		notpause=false;
		pressInvi = false;
		invi=false;
		Time.timeScale=1;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[6].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[14].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		
	}
	
	public void setDame(bool x){
		dame = x;
	}
	
	/// <summary>
	/// Attack boost costs 500 gold and reads free[3].freeDame and the player's isDame. For example,
	/// a score of 499.5 fails the first check and opens the popup when isDame is set.
	/// </summary>
	public void setDameIsTrue(){
		itemID = 6;
		if ((this.Player.GetComponent<PlayerController>().getScore() >= 500f ) && (!free[3].GetComponent<ItemFree>().freeDame) ){
			audio.Play();
			dame = true;
		}else if (free [3].GetComponent<ItemFree> ().freeDame) {
			audio.Play ();
			dame = true;
		}
		else if ((!free [3].GetComponent<ItemFree> ().freeDame) && (this.Player.GetComponent<PlayerController>().isDame)) {
			this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=true;
			notpause = true;
			pressDame = true;
			if (Time.timeScale == 1) {
				
				Time.timeScale = 0;
				
			}
			if((PlayerPrefs.GetInt("Phathien")==1)  && (PlayerPrefs.GetInt("clickAd")<3) ){
				StartAmob.current.showBanner();
				clickButtonAdmob();
			}
			this.Player.GetComponent<PlayerController>().PopUpSMS[11].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[9].SetActive(true);
			if (vietnam && PlayerPrefs.GetInt("Phathien")==0) {
				print ("TH1");
				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				if (PlayerPrefs.GetInt("CountSMS")<10) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Bạn đang có " + soVang  +" vàng. Bạn không đủ 500 vàng để mua vật phẩm tăng gấp đôi lực tấn công. Nhắn tin với giá 15000 VNĐ để mua 900 vàng";
				}
				else{
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "Bạn đã nhắn đủ 10 tin nhắn. Ấn Đồng Ý để nhận trang bị này miễn phí";
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  +" vàng. Bạn không đủ 500 vàng để mua vật phẩm tăng gấp đôi lực tấn công. Mua 900 vàng với giá 0.99USD?";
				
			}
			// With Phathien 1, the ad offer appears while clickAd is below 3; after that the IAP
			// tab is chosen.
			if (!vietnam && (PlayerPrefs.GetInt("Phathien")==1)) {
				print ("TH2");
				if (PlayerPrefs.GetInt ("clickAd") < 3) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel> ().text = "You have " + soVang  + " gold points. You have not enough 500 gold points to buy Attack boost. Click ads to get this item.";
				} else {
					clickButtonIAPL1();
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 500 gold points to buy Attack boost. Buy 900 gold points: 0.99 USD.";
				
			}
			if (vietnam && (PlayerPrefs.GetInt("Phathien")==1)) {
				print ("vao day");
				
				if (PlayerPrefs.GetInt ("clickAd") < 3) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
					LVADIAP [7].GetComponent<UILabel> ().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 500 vàng để mua vật phẩm tăng gấp đôi lực tấn công. Ấn vào quảng cáo để nhận vật phẩm này.";
				} else {
					clickButtonIAPL1();
					this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=1;
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "Bạn đang có " + soVang  + " vàng. Bạn không đủ 500 vàng để mua vật phẩm tăng gấp đôi lực tấn công. Mua 900 vàng với giá 0.99USD?";
				
			}
			if (!vietnam && (PlayerPrefs.GetInt("Phathien")==0)) {
				print ("TH4");
				this.Player.GetComponent<PlayerController>().PopUpSMS[16].GetComponent<UISprite>().alpha=0;
				if (PlayerPrefs.GetInt("CountSMS")<10) {
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 500 gold points to buy Attack boost. Send SMS with cost: 15000 VND to buy 900 gold points.";
				}
				else{
					this.Player.GetComponent<PlayerController>().PopUpSMS[9].GetComponent<UILabel>().text = "You sent enough 10 SMS today. Click OK to get this item free.";
				}
				this.Player.GetComponent<PlayerController>().PopUpSMS[11].GetComponent<UILabel>().text = "You have " + soVang  +" gold points. You have not enough 500 gold points to buy Attack boost. Buy 900 gold points: 0.99 USD.";
				
				
				
				
				
				
			}
			this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(true);
			this.Player.GetComponent<PlayerController>().PopUpSMS[12].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[2].GetComponent<UISprite>().enabled=true;
			this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=true;
			control.SetActive (false);
		}
	}
	
	public bool getDame(){
		return dame;
	}
	
	public void dameOnclick(){
		audio.Play();
		setDame (true);
	}
	/// <summary>
	/// Confirms the attack-boost purchase. It raises dame and buyDame, resumes time and hides the
	/// popup and all four item icons.
	/// </summary>
	public void dameClickYesSMS(){
		buyDame=true;
		notpause = false;
		pressDame=false;
		dame=true;
		Time.timeScale=1;
		if((PlayerPrefs.GetInt("Phathien")==1)  && (PlayerPrefs.GetInt("clickAd")<3) ){
			StartAmob.current.destroyBanner();
		}
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[2].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[12].GetComponent<UISprite>().enabled=false;
		
	}
	
	/// <summary>
	/// Grants the attack boost only while the free use is still available; otherwise it does
	/// nothing and opens no popup.
	/// </summary>
	public void freeDame(){
		if (free [3].GetComponent<ItemFree> ().freeDame == true) {
						dame=true;
						audio.Play (); 
				}
	}
	
	public void setLV2(bool x){
		chonLV2yes = x;
	}
	
	public bool getLV2(){
		return chonLV2yes;
	}
	
	/// <summary>
	/// Declines the attack boost. It clears dame, resumes time and closes the popup.
	/// </summary>
	public void dameClickNoSMS(){
		StartAmob.current.destroyBanner ();
		notpause=false;
		pressDame = false;
		dame=false;
		Time.timeScale=1;
		this.Player.GetComponent<PlayerController>().PopUpSMS[12].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[2].GetComponent<UISprite>().enabled=false;
	}
	
	public void clickFacebook(){
	}
	/// <summary>
	/// Runs the capture as a coroutine because reading the screen has to wait until the end of the
	/// frame.
	/// </summary>
	public void ShareFacebook(){
		StartCoroutine(PostFBScreenshot());
	}
	
	/// <summary>
	/// Copies the rendered screen into a new RGB24 texture without mipmaps, the size of the screen,
	/// and then destroys that texture.
	/// </summary>
	private IEnumerator PostFBScreenshot()
	{
		
		// We should only read the screen buffer after rendering is complete
		yield return new WaitForEndOfFrame();
		
		// Create a texture the size of the screen, RGB24 format
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0,0,width,height), 0, 0 );
		tex.Apply ();
		
		// Texture2D is an engine object and stays in memory until Destroy is called on it.
		Destroy(tex);
	}
	
	/// <summary>
	/// Hides every entry of listButton.
	/// </summary>
	private void disableButton(){
		for (int i=0; i<listButton.Length; i++) {
			listButton[i].SetActive(false);
		}
	}
	
	public void FreeOnclick(){
	}
	
	
	/// <summary>
	/// Opens the high-score panel. highscore needs at least 11 entries: label 0 gets the best
	/// score, label 1 its caption, entries 2 to 9 are sprites and entry 10 is a UITexture.
	/// </summary>
	public void OnClickFacebook() {
		hsFB = true;
		highscore [0].GetComponent<UILabel> ().enabled = true;
		highscore [0].GetComponent<UILabel> ().text = ""+this.Player.GetComponent<PlayerController> ().highScore+"";
		highscore [1].GetComponent<UILabel> ().enabled = true;
		highscore [1].GetComponent<UILabel> ().text = "BEST SCORE";
		highscore [10].GetComponent<UITexture> ().enabled = true;
		for (int i=2; i<=9; i++) {
			highscore[i].GetComponent<UISprite>().enabled=true;
		}
		
		
	}
	
	/// <summary>
	/// The sprite loop stops one before the last index. With 11 entries it covers 2 to 9, the
	/// sprites OnClickFacebook enabled, and leaves entry 10 to the UITexture line below.
	/// </summary>
	public  void OnCickThoatFB(){
		highscore [0].GetComponent<UILabel> ().enabled = false;
		highscore [1].GetComponent<UILabel> ().enabled = false;
		for (int i=2; i<highscore.Length-1; i++) {
			highscore[i].GetComponent<UISprite>().enabled=false;
		}
		highscore [10].GetComponent<UITexture> ().enabled = false;
	}
	
	
	/// <summary>
	/// Selects the SMS tab: bodies 4 and 6, label 2 and sprite 1 shown, and the IAP parts hidden.
	/// lvIAP does the mirror image.
	/// </summary>
	public void lvSMS(){
		LVSMSIAP [0].GetComponent<UISprite>().enabled=false;
		LVSMSIAP [3].GetComponent<UILabel>().enabled = false;
		LVSMSIAP [2].GetComponent<UILabel>().enabled = true;
		LVSMSIAP [1].GetComponent<UISprite>().enabled=true;
		LVSMSIAP [4].SetActive (true);
		LVSMSIAP [5].SetActive (false);
		LVSMSIAP [6].SetActive (true);
		LVSMSIAP [7].SetActive (false);
	}

	/// <summary>
	/// Phathien 0 selects the SMS tab; any other value selects the IAP tab.
	/// </summary>
	public void changeTab(){
		if (PlayerPrefs.GetInt ("Phathien") == 0) {
						lvSMS ();
				} else {
						lvIAP ();
				}
	}

	public void lvIAP(){
		LVSMSIAP [1].GetComponent<UISprite>().enabled=false;
		LVSMSIAP [2].GetComponent<UILabel>().enabled = false;
		LVSMSIAP [3].GetComponent<UILabel>().enabled = true;
		LVSMSIAP [0].GetComponent<UISprite>().enabled=true;
		LVSMSIAP [5].SetActive (true);
		LVSMSIAP [4].SetActive (false);
		LVSMSIAP [7].SetActive (true);
		LVSMSIAP [6].SetActive (false);
	}
	
	/// <summary>
	/// Shows SMS bodies 4 to 7 of the level dialog and hides IAP bodies 8 to 11.
	/// </summary>
	public void clickButtonSMS(){
		chonLVbuttonSMSIAP [0].GetComponent<UISprite>().enabled=false;
		chonLVbuttonSMSIAP [3].GetComponent<UILabel>().enabled = false;
		chonLVbuttonSMSIAP [2].GetComponent<UILabel>().enabled = true;
		chonLVbuttonSMSIAP [1].GetComponent<UISprite>().enabled=true;
		chonLVbuttonSMSIAP [4].SetActive (true);
		chonLVbuttonSMSIAP [5].SetActive (true);
		chonLVbuttonSMSIAP [6].SetActive (true);
		chonLVbuttonSMSIAP [7].SetActive (true);
		chonLVbuttonSMSIAP [8].SetActive (false);
		chonLVbuttonSMSIAP [9].SetActive (false);
		chonLVbuttonSMSIAP [10].SetActive (false);
		chonLVbuttonSMSIAP [11].SetActive (false);
	}
	/// <summary>
	/// Besides swapping the level-dialog tabs, it closes the ad tab parts of LVADIAP and turns on
	/// all four item icons (1, 3, 5, 7) at once.
	/// </summary>
	public void clickButtonIAP(){
		chonLVbuttonSMSIAP [1].GetComponent<UISprite>().enabled=false;
		chonLVbuttonSMSIAP [2].GetComponent<UILabel>().enabled = false;
		chonLVbuttonSMSIAP [3].GetComponent<UILabel>().enabled = true;
		chonLVbuttonSMSIAP [0].GetComponent<UISprite>().enabled=true;
		chonLVbuttonSMSIAP [8].SetActive (true);
		chonLVbuttonSMSIAP [9].SetActive (true);
		chonLVbuttonSMSIAP [10].SetActive (true);
		chonLVbuttonSMSIAP [11].SetActive (true);
		chonLVbuttonSMSIAP [4].SetActive (false);
		chonLVbuttonSMSIAP [5].SetActive (false);
		chonLVbuttonSMSIAP [6].SetActive (false);
		chonLVbuttonSMSIAP [7].SetActive (false);
		LVADIAP [0].GetComponent<UISprite> ().enabled = false;
		LVADIAP [7].GetComponent<UILabel> ().enabled = false;
		LVADIAP [6].GetComponent<UISprite> ().enabled = true;
		LVADIAP [12].SetActive (false);
		this.Player.GetComponent<PlayerController> ().PopUpSMS [1].GetComponent<UISprite> ().enabled = true;
		this.Player.GetComponent<PlayerController> ().PopUpSMS [3].GetComponent<UISprite> ().enabled = true;
		this.Player.GetComponent<PlayerController> ().PopUpSMS [5].GetComponent<UISprite> ().enabled = true;
		this.Player.GetComponent<PlayerController> ().PopUpSMS [7].GetComponent<UISprite> ().enabled = true;
	}
	/// <summary>
	/// Selects the IAP tab of the item popup: LVADIAP 2 to 5 and label 1 are shown, and the ad
	/// parts (0, 7, 12) are hidden. Entries 8 to 11 are hidden here and in clickButtonAdmob alike.
	/// </summary>
	public void clickButtonIAPL1(){
		LVADIAP [0].GetComponent<UISprite> ().enabled = false;
		LVADIAP [6].GetComponent<UISprite> ().enabled = true;
		LVADIAP [7].GetComponent<UILabel> ().enabled = false;
		LVADIAP [1].GetComponent<UILabel> ().enabled = true;
		LVADIAP [2].SetActive (true);
		LVADIAP [3].SetActive (true);
		LVADIAP [4].SetActive (true);
		LVADIAP [5].SetActive (true);
		LVADIAP [12].SetActive(false);
		LVADIAP [8].SetActive (false);
		LVADIAP [9].SetActive (false);
		LVADIAP [10].SetActive (false);
		LVADIAP [11].SetActive (false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite> ().enabled = true;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite> ().enabled = true;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite> ().enabled = true;
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite> ().enabled = true;

	}
	/// <summary>
	/// Selects the ad tab: LVADIAP[12] and the ad label 7 are shown, and the IAP parts are hidden.
	/// All four item icons are hidden too, so the ad text fills the popup.
	/// </summary>
	public void clickButtonAdmob(){
		LVADIAP [0].GetComponent<UISprite> ().enabled = true;
		LVADIAP [6].GetComponent<UISprite> ().enabled = false;
		LVADIAP [7].GetComponent<UILabel> ().enabled = true;
		LVADIAP [1].GetComponent<UILabel> ().enabled = false;
		LVADIAP [2].SetActive (false);
		LVADIAP [3].SetActive (false);
		LVADIAP [4].SetActive (false);
		LVADIAP [5].SetActive (false);
		LVADIAP [12].SetActive(true);
		LVADIAP [9].SetActive (false);
		LVADIAP [10].SetActive (false);
		LVADIAP [11].SetActive (false);
		LVADIAP [8].SetActive (false);

		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite> ().enabled = false;
		
		
	}
	/// <summary>
	/// Selects the SMS tab of the retry dialog (body 4); clickButtonChoilaiIAP selects body 5.
	/// </summary>
	public void clickButtonChoilaiSMS(){
		this.choilaiLVbuttonSMSIAP [0].GetComponent<UISprite> ().enabled = false;
		this.choilaiLVbuttonSMSIAP [1].GetComponent<UISprite> ().enabled = true;
		this.choilaiLVbuttonSMSIAP [3].GetComponent<UILabel> ().enabled = false;
		this.choilaiLVbuttonSMSIAP [2].GetComponent<UILabel> ().enabled = true;
		this.choilaiLVbuttonSMSIAP [4].SetActive (true);
		this.choilaiLVbuttonSMSIAP [5].SetActive (false);
	}
	public void clickButtonChoilaiIAP(){
		this.choilaiLVbuttonSMSIAP [1].GetComponent<UISprite> ().enabled = false;
		this.choilaiLVbuttonSMSIAP [0].GetComponent<UISprite> ().enabled = true;
		this.choilaiLVbuttonSMSIAP [3].GetComponent<UILabel> ().enabled = true;
		this.choilaiLVbuttonSMSIAP [2].GetComponent<UILabel> ().enabled = false;
		this.choilaiLVbuttonSMSIAP [5].SetActive (true);
		this.choilaiLVbuttonSMSIAP [4].SetActive (false);
	}
	

	/// <summary>
	/// At quit it clears the unlock flags on both unlockLV objects and resets the level pref to 1.
	/// It also adds one to CountPlay, stores the score as OldGold and makes the free items
	/// available again.
	/// </summary>
	void OnApplicationQuit() {
		getLevel2.GetComponent<unlockLV> ().getLV2 = false;
		getLevel3.GetComponent<unlockLV> ().getLV3 = false;
		getLevel3.GetComponent<unlockLV> ().getLV2 = false;
		getLevel2.GetComponent<unlockLV> ().getLV3 = false;
		PlayerPrefs.SetInt("level",1);
		int count=PlayerPrefs.GetInt("CountPlay");
		count++;
		PlayerPrefs.SetInt("CountPlay",count);
		PlayerPrefs.SetFloat ("OldGold",this.Player.GetComponent<PlayerController>().getScore());
		for (int i=0; i<free.Length; i++) {
			this.free [i].GetComponent<ItemFree> ().freeMau = true;
			this.free [i].GetComponent<ItemFree> ().freeDame = true;
			this.free [i].GetComponent<ItemFree> ().freeInvi = true;
			this.free [i].GetComponent<ItemFree> ().freeDefend = true;
			// PlayerPrefs.Save sits inside the loop, so with an empty free array this method
			// writes the prefs without saving them itself.
			PlayerPrefs.Save ();
			
		}
		
	}
	
	public void ClickShareFB(){
		print ("konica");
	}
	/// <summary>
	/// Opens the developer's store listing through Application.OpenURL.
	/// </summary>
	public void clickMoreGames(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Jalvarex+Game");
	}
	/// <summary>
	/// Opens this game's store page through the market: scheme, then closes the rating panel and
	/// resumes play with control shown again.
	/// </summary>
	public void Rate5Stars(){
		Application.OpenURL("market://details?id=tallalor.actiongames.brucelee.kungfulytieulong");
		fiveStars.SetActive (false);
		Time.timeScale = 1;
		notpause = false;
		control.SetActive (true);
	}
	/// <summary>
	/// Closes the rating panel without opening the store, resuming time and showing control.
	/// </summary>
	public void huyRate5stars(){
		fiveStars.SetActive (false);
		Time.timeScale = 1;
		notpause = false;
		control.SetActive (true);
	}
	/// <summary>
	/// Writes 0 to L2 and 2 to clickE, then refreshes the tab. changeTab reads only Phathien, so
	/// setting vietnam before or after it makes no difference.
	/// </summary>
	public void vietnamese(){
		PlayerPrefs.SetInt ("L2", 0);
		vietnam = true;
		changeTab ();
		print ("L2"+PlayerPrefs.GetInt ("L2"));
		PlayerPrefs.SetInt ("clickE",2);
	}
	/// <summary>
	/// Writes 1 to L2 and clickE and raises clickE, then refreshes the tab.
	/// </summary>
	public void english(){
		clickE = true;
		PlayerPrefs.SetInt("clickE",1);
		PlayerPrefs.SetInt ("L2", 1);
		changeTab ();
		vietnam = false;
		print ("L2"+PlayerPrefs.GetInt ("L2"));
	}
	/// <summary>
	/// Selects the SMS tab of the invite popup: panel 7 is shown and panel 6 hidden. L2 0 gives
	/// Vietnamese text and any other value English. CountSMS at 10 or more switches the text to the
	/// free offer.
	/// </summary>
	public void ClickTabInviteSMS(){
		this.Player.GetComponent<PlayerController>().popUpInvite [6].SetActive (false);
		this.Player.GetComponent<PlayerController>().popUpInvite [7].SetActive (true);
		if(PlayerPrefs.GetInt("L2")==0){
			
			if (PlayerPrefs.GetInt("CountSMS")<10) {
				this.Player.GetComponent<PlayerController>().popUpInvite [1].GetComponent<UILabel>().text = "Bạn sắp hết máu !!! Bạn có đủ 400 vàng để mua hồi máu không? Nhắn tin 15000 VND để hồi đầy máu và 3 mạng chơi.";
			}
			else {
				this.Player.GetComponent<PlayerController>().popUpInvite [1].GetComponent<UILabel>().text = "Hôm nay bạn đã nhắn đủ 10 tin. Ấn Đồng Ý để hồi máu miễn phí.";
			}
		}
		else{
			if (PlayerPrefs.GetInt("CountSMS")<10) {
				this.Player.GetComponent<PlayerController>().popUpInvite [1].GetComponent<UILabel>().text = "You are running out of HP. Do you have enough 400 gold points to buy HP item? Send SMS with cost: 15000 VND to heal and get 3 lives.";
			}
			else{
				this.Player.GetComponent<PlayerController>().popUpInvite [1].GetComponent<UILabel>().text = "You sent enough 10 SMS today. Click OK to get this item free.";
			}
		}
	}
	/// <summary>
	/// Selects the IAP tab of the invite popup: panel 6 is shown and panel 7 hidden. The text's
	/// language follows L2 the same way.
	/// </summary>
	public void ClickTabInviteIAP(){
		this.Player.GetComponent<PlayerController>().popUpInvite [7].SetActive (false);
		this.Player.GetComponent<PlayerController>().popUpInvite [6].SetActive (true);
		if(PlayerPrefs.GetInt("L2")==0){
			this.Player.GetComponent<PlayerController>().popUpInvite [1].GetComponent<UILabel>().text = "Bạn sắp hết máu!!! Bạn có đủ 400 vàng để mua hồi máu không? Hồi đầy máu và 3 mạng chơi với giá: 0.99USD.";
		}
		else{
			this.Player.GetComponent<PlayerController>().popUpInvite [1].GetComponent<UILabel>().text = "You are running out of HP!!! Do you have enough 400 gold points to buy HP item? Heal and get 3 lives with cost: 0.99USD.";
		}
	}
	/// <summary>
	/// Acts only when L2 is 0; otherwise the invite popup keeps its current tab.
	/// </summary>
	private void changeTabInvite(){
		if (PlayerPrefs.GetInt ("L2") == 0) {
			ClickTabInviteSMS();
		}
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so while a popup holds timeScale at 0 the five seconds do
	/// not pass until time resumes.
	/// </summary>
	private IEnumerator delayAd(){
		yield return new WaitForSeconds (5f);
		Listen_Admob();
		StopCoroutine(delayAd());
	}

	/// <summary>
	/// Routes an ad payment to the handler for the item whose popup is open. Any itemID other than
	/// 3 to 6 (0, the level unlocks, retry or the heal popup) grants nothing.
	/// </summary>
	private void Listen_Admob(){
		switch (itemID) {
		case 3:
			MauAdSuc ();
			break;
		case 4:
			InviAdSuc ();
			break;
		case 5:
			DefendAdSuc ();
			break;
		case 6:
			DameAdSuc ();
			break;
		}
	}
	/// <summary>
	/// Ad-paid heal. It restores 3 lives, 300 HP, a full bar and life slots 1 and 2, as
	/// mauPopupClickYes does, but starts no coroutine and leaves hoimausms as it is.
	/// </summary>
	private void MauAdSuc(){
		pressHoimau = false;
		print (" mua mau bang ad");
		this.Player.GetComponent<PlayerController> ().PopUpSMS [0].SetActive (false);
		this.Player.GetComponent<PlayerController> ().PopUpSMS [7].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController> ().PopUpSMS [1].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController> ().PopUpSMS [3].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController> ().PopUpSMS [5].GetComponent<UISprite> ().enabled = false;
		this.Player.GetComponent<PlayerController> ().PopUpSMS [10].GetComponent<UISprite> ().enabled = false;
		Time.timeScale = 1;
		notpause = false;
		StartAmob.current.destroyBanner ();
		// Resetting itemID means a later banner click reaches no case in Listen_Admob and grants
		// nothing more.
		itemID = 0;
		this.Player.GetComponent<PlayerController> ().setTotalLive (3);
		this.Player.GetComponent<PlayerController> ().setHp (300);
		this.Player.GetComponent<PlayerController> ().curHpBar = 100;
		this.Player.GetComponent<PlayerController> ().arrayLives [2] = true;
		this.Player.GetComponent<PlayerController> ().arrayLives [1] = true;


	}
	/// <summary>
	/// Ad-paid defend. It raises defend and buyDefendAd, and hides only the popup frame, the defend
	/// icon (entry 3) and entry 10.
	/// </summary>
	private void DefendAdSuc(){
		pressDefend = false;
		defend= true;
		buyDefendAd = true;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		Time.timeScale = 1;
		notpause = false;
		StartAmob.current.destroyBanner ();
		itemID = 0;
	}
	/// <summary>
	/// Ad-paid attack boost. It raises dame and buyDameAD, closes the popup with all four item
	/// icons and resumes time.
	/// </summary>
	private void DameAdSuc(){
		pressDame = false;
		dame=true;
		buyDameAD = true;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		Time.timeScale = 1;
		notpause = false;
		StartAmob.current.destroyBanner ();
		itemID = 0;
	}
	/// <summary>
	/// Ad-paid invincibility. It raises invi and buyInviAd and closes the popup the same way as
	/// DameAdSuc.
	/// </summary>
	private void InviAdSuc(){
		pressInvi=false;
		invi= true;
		buyInviAd = true;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		Time.timeScale = 1;
		notpause = false;
		StartAmob.current.destroyBanner ();
		itemID = 0;
	}
	/// <summary>
	/// Declining the ad offer clears itemID first, so a banner click still on screen cannot grant
	/// the item. The popup is closed and time resumes.
	/// </summary>
	public void clickNoAdmob(){
		itemID=0;
		this.Player.GetComponent<PlayerController>().PopUpSMS[0].SetActive(false);
		this.Player.GetComponent<PlayerController>().PopUpSMS[7].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[1].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[3].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[5].GetComponent<UISprite>().enabled=false;
		this.Player.GetComponent<PlayerController>().PopUpSMS[10].GetComponent<UISprite>().enabled=false;
		Time.timeScale = 1;
		notpause = false;
		// If play ad then destroy banner ad
		if (PlayerPrefs.GetInt ("clickAd") < 3) {
			StartAmob.current.destroyBanner ();
		}
	}
	
}
