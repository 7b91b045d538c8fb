// Stands in for Stan's mobile plug-ins (SA_Singleton, UnionAssets.FLE events, ads, in-app billing, local
// and push notifications), written from src/'s calls. No network: ads and notifications are kept as state,
// and billing answers every purchase unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public object data;

		public CEvent(object data)
		{
			this.data = data;
		}
	}

	public class EventDispatcher : MonoBehaviour
	{
		Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();

		public void addEventListener(string eventName, Action<CEvent> listener)
		{
			if (!listeners.ContainsKey(eventName)) {
				listeners[eventName] = new List<Action<CEvent>>();
			}
			listeners[eventName].Add(listener);
		}

		public void dispatch(string eventName, object data)
		{
			if (listeners.ContainsKey(eventName)) {
				CEvent e = new CEvent(data);
				foreach (Action<CEvent> listener in listeners[eventName].ToArray()) {
					listener(e);
				}
			}
		}
	}
}

// One component of T on its own object, made on first use and again once that object is destroyed.
public class SA_Singleton<T> : EventDispatcher where T : MonoBehaviour, new()
{
	static T current;

	public static T instance {
		get {
			if (current == null) {
				current = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return current;
		}
	}
}

public class UM_AdManager : SA_Singleton<UM_AdManager>
{
	public int Interstitials;
	bool interstitialShown;
	// Banner id -> where it sits; shownBanners holds the ids on screen.
	public readonly Dictionary<int, TextAnchor> Banners = new Dictionary<int, TextAnchor>();
	readonly HashSet<int> shownBanners = new HashSet<int>();
	int lastId;

	public void Init()
	{
	}

	public int CreateAdBanner(TextAnchor anchor)
	{
		lastId++;
		Banners[lastId] = anchor;
		return lastId;
	}

	public bool IsBannerLoaded(int id)
	{
		return Banners.ContainsKey(id);
	}

	public void ShowBanner(int id)
	{
		if (Banners.ContainsKey(id)) {
			shownBanners.Add(id);
		}
	}

	public void HideBanner(int id)
	{
		shownBanners.Remove(id);
	}

	public void StartInterstitialAd()
	{
		Interstitials++;
		interstitialShown = true;
	}

	/// <summary>Host side: the player clicks the ad on the screen, the interstitial over all else or a shown banner, and
	/// the plug-in reports it; false when no ad is shown.</summary>
	public bool Click()
	{
		if (interstitialShown) {
			interstitialShown = false;
			GoogleMobileAd.OnclickAD = true;
		} else if (shownBanners.Count > 0) {
			SA_Singleton<AndroidAdMobController>.instance.clickBanner = true;
		} else {
			return false;
		}
		return true;
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	public bool closeBanner;
	public bool clickBanner;
}

public static class GoogleMobileAd
{
	public static bool OnclickAD;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public bool IsInited;

	public void Init()
	{
		IsInited = true;
	}

	// The store answers every purchase unpaid.
	public void Purchase(string productId)
	{
		UM_PurchaseResult result = new UM_PurchaseResult();
		result.isSuccess = false;
		dispatch("on_purchase_flow_finished", result);
	}
}

public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
	public class LocalNotification
	{
		public string message;
	}

	public readonly List<LocalNotification> Scheduled = new List<LocalNotification>();

	public void ScheduleLocalNotification(string title, string message, int seconds)
	{
		LocalNotification n = new LocalNotification();
		n.message = message;
		Scheduled.Add(n);
	}

	public void CancelAllLocalNotifications()
	{
		Scheduled.Clear();
	}
}

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	public bool Started;

	public void InitOneSignalNotifications()
	{
		Started = true;
	}
}
