// Stand-in for the phone behind the engine's Java bridge (AndroidJavaObject and friends): the telephony service
// answers operator and country from Phone's settings (empty by default), the activity runs runnables at once, and
// the SMS library keeps what was sent and answers its listener onNotifySendSMS(false): SMS billing answers unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The stand-in phone's settings and the SMS it was asked to send.</summary>
	public static class Phone
	{
		public static string OperatorName = "", CountryIso = "";
		public static readonly List<string[]> SentSMS = new List<string[]>();
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
		internal void Invoke(string method, params object[] args) { GetType().GetMethod(method).Invoke(this, args); }
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		AndroidJavaProxy listener;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T Call<T>(string method, params object[] args) { return (T)Answer(method, args); }
		public void Call(string method, params object[] args) { Answer(method, args); }
		public T CallStatic<T>(string method, params object[] args) { return (T)Answer(method, args); }
		public T GetStatic<T>(string field) { return (T)Answer(field, new object[0]); }
		public void Dispose() { }

		object Answer(string method, object[] args)
		{
			switch (className + "." + method) {
			case "android.telephony.TelephonyManager.getNetworkOperatorName": return Phone.OperatorName;
			case "android.telephony.TelephonyManager.getNetworkCountryIso": return Phone.CountryIso;
			case "com.unity3d.player.UnityPlayer.currentActivity": return new AndroidJavaObject("android.app.Activity");
			case "android.app.Activity.runOnUiThread": ((AndroidJavaRunnable)args[0])(); return null;
			case "com.alphaway.smslibs.SMSManager.getInstance": return new AndroidJavaObject(className);
			case "com.alphaway.smslibs.SMSManager.initSMSManager": return null;
			case "com.alphaway.smslibs.SMSManager.registerSMSAction": listener = (AndroidJavaProxy)args[1]; return null;
			case "com.alphaway.smslibs.SMSManager.sendSMS":
				Phone.SentSMS.Add(new[] { (string)args[1], (string)args[2] });
				if (listener != null) listener.Invoke("onNotifySendSMS", false);
				return null;
			}
			throw new InvalidOperationException("the phone has no " + className + "." + method);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI { }
