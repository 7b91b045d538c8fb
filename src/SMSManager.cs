/*
 * Handles SMS-based purchases on Android. Caculator_content(id) marks a purchase pending
 * (timedelay = -1) and builds the message from the network operator name and the item's name.
 * SendSMS then hands it to the native com.alphaway.smslibs.SMSManager on the Android UI thread,
 * registering a new AndroidSMSListener each time. On a successful send, the listener calls setSMS
 * on the static current instance, which grants the item for ID_Item, increments a send count kept
 * in PlayerPrefs and clears the pending flag.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class AndroidSMSListener : AndroidJavaProxy
{
    /// <summary>
    /// Wraps the Java interface com.alphaway.smslibs.SMSListener so the native library can call
    /// onNotifySendSMS on this object.
    /// </summary>
    public AndroidSMSListener() : base("com.alphaway.smslibs.SMSListener") { }
    public void onNotifySendSMS(bool success)
    {
        // Only a successful send grants anything; a failed send leaves timedelay at -1 until the
        // next Caculator_content call.
        if (success)
        {
            SMSManager.current.setSMS();
        }
        else
        {
        }

    }
}

public class SMSManager : MonoBehaviour
{

    public GameObject PopUpNotSendSMS;

    AndroidJavaObject activityContext;

    /// <summary>
    /// Set in Awake; the listener reaches the manager only through this, so the last SMSManager to
    /// wake receives every callback.
    /// </summary>
    public static SMSManager current;

    public int phoneNumber;
    public int ID_Item;

    public GameObject UIROOTStart;
    public GameObject player;
    public string OperatorName;
    string content;
    string number;
    string code;
    string levelunlock;
    public int timedelay;

    public string Countrycode;
    /// <summary>
    /// Indexed by item ID 1–8, matching the cases in setSMS; an ID above 8 throws in
    /// Caculator_content.
    /// </summary>
    string[] nameItem = { string.Empty, "UNLOCKLV2", "UNLOCKLV3","MUAMAU","BATBAI","PHONGTHU","TANCONG","CHOILAI","MUAMAUPOPUP"};
    private int CountSMS;
    // Use this for initialization
    void Awake()
    {
      current  = this;
      // StartGame.Awake reads Countrycode, so the phone is read before any Start runs.
      Start();
    }
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key was never saved, so counting starts from zero.
        CountSMS = PlayerPrefs.GetInt("CountSMS");
        AndroidJavaObject TM = new AndroidJavaObject("android.telephony.TelephonyManager");
        OperatorName = TM.Call<string>("getNetworkOperatorName");
        Countrycode = TM.Call<string>("getNetworkCountryIso").ToLower();
        print("Countrycode"+ Countrycode);
    }

    /// <summary>
    /// Loads code.txt from StreamingAssets into code; paths containing "://", as on Android, must
    /// be read through WWW rather than File.
    /// </summary>
    IEnumerator getcode()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "code.txt");

        if (filePath.Contains("://"))
        {
            WWW www = new WWW(filePath);
            yield return www;
            code = www.text;
        }
        else
            code = File.ReadAllText(filePath);
    }
    public void NotSendSMS()
    {
        PopUpNotSendSMS.SetActive(true);
    }
    public void thoatNotSend()
    {
        PopUpNotSendSMS.SetActive(false);
    }

    public void setSMS()
    {
        // -1 means a send is pending; resetting it to 0 afterwards stops a repeated success
        // callback from granting the item twice.
        if (timedelay == -1)
        {
            switch (ID_Item)
            {
                case 1:
                    UIROOTStart.GetComponent<LV1ButtonController>().YesChonLV2Success();
                    print("vao lv2");
                    break;
                case 2:
                    UIROOTStart.GetComponent<LV1ButtonController>().YesChonLV3Success();
                    print("vao lv3");
                    break;
                case 3:
                    UIROOTStart.GetComponent<LV1ButtonController>().mauClickYesSMS();
                    break;
                case 4:
                    UIROOTStart.GetComponent<LV1ButtonController>().inviClickYesSMS();
                    break;
                case 5:
                    UIROOTStart.GetComponent<LV1ButtonController>().defendClickYesSMS();
                    break;
                case 6:
                    UIROOTStart.GetComponent<LV1ButtonController>().dameClickYesSMS();
                    break;
                case 7:
                    player.GetComponent<PlayerController>().choiLai();
                    break;
                case 8:
                    UIROOTStart.GetComponent<LV1ButtonController>().mauPopupClickYes();
                    break;
            }
            CountSMS++;
            PlayerPrefs.SetInt("CountSMS",CountSMS);
            timedelay = 0;
        }

    }

    /// <summary>
    /// For example, id 2 on a Viettel network gives the content "MW 15000 MBO NAP
    /// LYTIEULONG-UNLOCKLV3". Operator names are compared case-insensitively, and any other
    /// operator gets the shorter MBO form.
    /// </summary>
    public void Caculator_content(int id)
    {
        timedelay = -1;
        ID_Item = id;
        if (OperatorName.ToLower() == "vn mobifone" || OperatorName.ToLower() == "vn vinaphone")
        {
            content = "MW MBO NAP15 LYTIEULONG-"+nameItem[id];
            number = "Qz36LA11OFDTc0Eo8KcoGg==";
        }
        else if (OperatorName.ToLower() == "viettel")
        {
            content = "MW 15000 MBO NAP LYTIEULONG-" + nameItem[id];
            number = "Qz36LA11OFDTc0Eo8KcoGg==";
        }
        else
        {
            content = "MBO LYTIEULONG-" + nameItem[id];
            number = "-Lrz8t2BTAM7o4DKygNitw==";
        }
        SendSMS(number, content);

    }

    public void SendSMS(string gateway ,string message)
    {
        // The current activity is needed both to post work to the UI thread and as the context
        // passed to the native calls.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
            activityContext = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		
		using(AndroidJavaClass smsManager = new AndroidJavaClass("com.alphaway.smslibs.SMSManager"))
		{
			if(smsManager !=null)
			{
				AndroidJavaObject smsObj = smsManager.CallStatic<AndroidJavaObject>("getInstance");
                
				// Inside the runnable the order is fixed: initialize the native manager, register
				// the listener, then send.
				activityContext.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
					smsObj.Call("initSMSManager","duaxe_sms_limit","duaxe_send_action","duaxe_delivered_action","");
					smsObj.Call("registerSMSAction",activityContext,new AndroidSMSListener());
					smsObj.Call("sendSMS",activityContext,gateway,message);
				}));
			}
		}
      
    }

   

    // Update is called once per frame
    void Update()
    {

    }
}
