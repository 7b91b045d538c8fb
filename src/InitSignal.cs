/*
 * On Start, asks the GoogleCloudMessageService singleton to initialize OneSignal notifications.
 */
using UnityEngine;

public class InitSignal : MonoBehaviour
{

    void Start()
    {
        SA_Singleton<GoogleCloudMessageService>.instance.InitOneSignalNotifications();
    }
    void Update()
    {

    }
}
