// Stands in for the Facebook SDK (FB, FBResult, Util, Facebook.HttpMethod, Facebook.MiniJSON.Json),
// written from src/'s calls. No network: one local account from FB's settings, answers given at once.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST }
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		static readonly JsonSerializerOptions opts = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		/// <summary>Dictionary&lt;string,object&gt;, List&lt;object&gt;, string, long, double, bool or null; null for bad JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try {
				using (var doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		internal static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj, opts);
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var d = new Dictionary<string, object>();
				foreach (var p in e.EnumerateObject()) d[p.Name] = Convert(p.Value);
				return d;
			case JsonValueKind.Array:
				var l = new List<object>();
				foreach (var v in e.EnumerateArray()) l.Add(Convert(v));
				return l;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.TryGetInt64(out long n) ? n : (object)e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}
	}
}

public delegate void InitDelegate();
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text { get; private set; }
	public Texture2D Texture { get; private set; }

	public FBResult(string text, Texture2D texture = null)
	{
		Text = text;
		Texture = texture;
	}
}

/// <summary>What was posted: a feed story, a photo (me/photos) or an app request.</summary>
public class FBPost
{
	public string Path;
	public Dictionary<string, string> Fields = new Dictionary<string, string>();
	public WWWForm Form;
}

public static class FB
{
	// The stand-in's settings: the local account. No id, no login.
	public static string LocalUserId;
	public static string LocalUserName;
	public static List<string> FriendsToPick = new List<string>();

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string AccessToken { get; private set; }
	public static readonly List<FBPost> Posts = new List<FBPost>();

	/// <summary>Back to defaults: no account, not initialized, nothing posted.</summary>
	public static void Reset()
	{
		LocalUserId = LocalUserName = AccessToken = null;
		FriendsToPick = new List<string>();
		IsInitialized = IsLoggedIn = false;
		Posts.Clear();
	}

	public static void Init(InitDelegate onInitComplete)
	{
		IsInitialized = true;
		if (onInitComplete != null) onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		// No account (or no init): the login is cancelled.
		IsLoggedIn = IsInitialized && !string.IsNullOrEmpty(LocalUserId);
		AccessToken = IsLoggedIn ? Guid.NewGuid().ToString("N") : null;
		Answer(callback, null);
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData = null)
	{
		if (!IsLoggedIn) { Answer(callback, null); return; }
		string path = query.TrimStart('/'), args = "";
		int q = path.IndexOf('?');
		if (q >= 0) { args = path.Substring(q + 1); path = path.Substring(0, q); }
		var a = new Dictionary<string, string>();
		foreach (var kv in args.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
			int eq = kv.IndexOf('=');
			if (eq > 0) a[kv.Substring(0, eq)] = Uri.UnescapeDataString(kv.Substring(eq + 1));
		}
		// Only me (GET), me/picture (GET) and me/photos (POST) are answered here. Any other path
		// or method gets a result with null text, where the Facebook SDK sends the Graph query to
		// Facebook.
		if (path == "me" && method == Facebook.HttpMethod.GET) {
			var me = new Dictionary<string, object>();
			string fields;
			foreach (var f in (a.TryGetValue("fields", out fields) ? fields : "id,name").Split(',')) {
				if (f == "id") me["id"] = LocalUserId;
				else if (f == "name") me["name"] = LocalUserName;
			}
			Answer(callback, Facebook.MiniJSON.Json.Serialize(me));
		} else if (path == "me/picture" && method == Facebook.HttpMethod.GET) {
			string w, h;
			int width = a.TryGetValue("width", out w) ? int.Parse(w) : 50;
			int height = a.TryGetValue("height", out h) ? int.Parse(h) : width;
			// The answer is a blank texture of the asked size, 50 by 50 when no size is given, not
			// the profile image that the Facebook SDK downloads.
			if (callback != null) callback(new FBResult("", new Texture2D(width, height)));
		} else if (path == "me/photos" && method == Facebook.HttpMethod.POST) {
			Answer(callback, Keep(new FBPost { Path = path, Form = formData }));
		} else {
			Answer(callback, null);
		}
	}

	public static void Feed(string link = "", string linkName = "", string linkCaption = "", string picture = "",
		FacebookDelegate callback = null)
	{
		if (!IsLoggedIn) { Answer(callback, null); return; }
		var p = new FBPost { Path = "me/feed" };
		p.Fields["link"] = link;
		p.Fields["linkName"] = linkName;
		p.Fields["linkCaption"] = linkCaption;
		p.Fields["picture"] = picture;
		Answer(callback, Keep(p));
	}

	/// <summary>Sends the request to FriendsToPick (at most maxRecipients of them).</summary>
	public static void AppRequest(string message, string title = "", int? maxRecipients = null,
		FacebookDelegate callback = null)
	{
		if (!IsLoggedIn) { Answer(callback, null); return; }
		// This stub shows no friend picker: it takes the first FriendsToPick in list order. The
		// answer's request id is the count of Posts, not an id issued by Facebook.
		var picked = new List<object>();
		foreach (var id in FriendsToPick) {
			if (maxRecipients.HasValue && picked.Count >= maxRecipients.Value) break;
			picked.Add(id);
		}
		var p = new FBPost { Path = "apprequests" };
		p.Fields["message"] = message;
		p.Fields["title"] = title;
		p.Fields["to"] = string.Join(",", picked);
		Posts.Add(p);
		Answer(callback, Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object> {
			{ "request", Posts.Count.ToString() }, { "to", picked } }));
	}

	static string Keep(FBPost p)
	{
		Posts.Add(p);
		return Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object> { { "id", LocalUserId + "_" + Posts.Count } });
	}

	static void Answer(FacebookDelegate callback, string text)
	{
		if (callback != null) callback(new FBResult(text));
	}
}

public static class Util
{
	public static string GetPictureURL(string facebookID, int? width = null, int? height = null)
	{
		string url = "/" + facebookID + "/picture";
		if (width.HasValue) url += "?width=" + width.Value + (height.HasValue ? "&height=" + height.Value : "");
		return url;
	}

	/// <summary>The profile's top-level values as strings (id, name...).</summary>
	public static Dictionary<string, string> DeserializeJSONProfile(string response)
	{
		var profile = new Dictionary<string, string>();
		var d = Facebook.MiniJSON.Json.Deserialize(response) as Dictionary<string, object>;
		if (d != null) foreach (var kv in d) profile[kv.Key] = kv.Value == null ? null : kv.Value.ToString();
		return profile;
	}
}
