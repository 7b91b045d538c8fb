/*
 * Connects the UM_InAppPurchaseManager singleton to the game's reward methods. Start initializes
 * the manager only if it is not yet inited, and registers OnPurchaseFinished for
 * "on_purchase_flow_finished" only in that case. When a purchase succeeds, the item to grant is
 * read from LV1ButtonController.itemID on UIROOTStart, so that field must be set before the
 * purchase flow starts.
 */
using UnityEngine;
using UnionAssets.FLE;

public class InApp : MonoBehaviour
{
    public GameObject UIROOTStart;
    public GameObject player;
    // Use this for initialization
    void Start()
    {
        if (!SA_Singleton<UM_InAppPurchaseManager>.instance.IsInited)
        {
            SA_Singleton<UM_InAppPurchaseManager>.instance.Init();

            SA_Singleton<UM_InAppPurchaseManager>.instance.addEventListener("on_purchase_flow_finished", OnPurchaseFinished);
        }
    }

    void OnPurchaseFinished(CEvent e)
    {
        UM_PurchaseResult result = e.data as UM_PurchaseResult;
        // Only successful results grant anything; a failed purchase reaches no branch.
        if (result.isSuccess)
        {
            // Uses the same ID-to-reward mapping as SMSManager.setSMS: 1 and 2 unlock levels, 7
            // calls choiLai on the player, and IDs outside 1–8 do nothing.
            switch (UIROOTStart.GetComponent<LV1ButtonController>().itemID)
            {
                case 1:
                    UIROOTStart.GetComponent<LV1ButtonController>().YesChonLV2Success();
                    break;
                case 2:
                    UIROOTStart.GetComponent<LV1ButtonController>().YesChonLV3Success();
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
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
