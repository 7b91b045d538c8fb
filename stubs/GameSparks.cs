// Stands in for the GameSparks client (the game's server), written from src/'s calls: Facebook connect,
// the "postscore" event and the "leaderboard" leaderboard, kept in a file beside the program, so that the players
// of separate runs share one board. No network.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Core
{
	public class GSData
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public GSData(string key = null, object value = null)
		{
			if (key != null) values[key] = value;
		}

		public string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) ? v as string : null;
		}
	}

	/// <summary>The server's state: players (by Facebook id) with their best scores, and who is connected.</summary>
	public static class GameSparksServer
	{
		internal class Player { public string FacebookId, Name; public long? Score; public long Order; }
		public static string FilePath = Path.Combine(AppContext.BaseDirectory, "gamesparks.txt");
		static List<Player> players;
		internal static Player Current;

		/// <summary>The players, read from the file on first use: id, name, best score and when it was posted.</summary>
		internal static List<Player> Players
		{
			get {
				if (players != null) return players;
				players = new List<Player>();
				if (File.Exists(FilePath))
					foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 4))
						players.Add(new Player { FacebookId = p[0], Name = p[1], Score = p[2] == "" ? (long?)null : long.Parse(p[2], CultureInfo.InvariantCulture),
							Order = long.Parse(p[3], CultureInfo.InvariantCulture) });
				return players;
			}
		}

		internal static void Save()
		{
			File.WriteAllLines(FilePath, Players.Select(p => p.FacebookId + "\t" + p.Name + "\t" + p.Score + "\t" + p.Order));
		}

		/// <summary>Host side: forgets who is connected and what was read, so the next read comes from the file.</summary>
		public static void Reset()
		{
			players = null;
			Current = null;
		}

		/// <summary>A token is good while it is the signed-in Facebook account's own.</summary>
		internal static string Connect(string token)
		{
			if (string.IsNullOrEmpty(token) || !FB.IsLoggedIn || token != FB.AccessToken) return "Invalid Facebook access token";
			Current = Players.Find(p => p.FacebookId == FB.LocalUserId);
			if (Current == null) {
				Current = new Player { FacebookId = FB.LocalUserId };
				Players.Add(Current);
			}
			Current.Name = FB.LocalUserName ?? "";
			Save();
			return null;
		}
	}
}

namespace GameSparks.Api.Responses
{
	public class GSResponse
	{
		internal GSData Errors;
		public bool HasErrors { get { return Errors != null; } }
	}

	public class AuthenticationResponse : GSResponse { }

	public class LogEventResponse : GSResponse { }

	public class LeaderboardDataResponse : GSResponse
	{
		public List<LeaderboardData> Data { get; internal set; }
	}

	public class LeaderboardData
	{
		public long? Rank { get; internal set; }
		public string UserName { get; internal set; }
		public GSData ExternalIds { get; internal set; }
		internal long? Score;

		public long? GetNumberValue(string name)
		{
			return name == "score" ? Score : null;
		}
	}
}

namespace GameSparks.Api.Requests
{
	public class FacebookConnectRequest
	{
		string token;

		public FacebookConnectRequest SetAccessToken(string accessToken)
		{
			token = accessToken;
			return this;
		}

		public void Send(Action<AuthenticationResponse> callback)
		{
			string error = GameSparksServer.Connect(token);
			var r = new AuthenticationResponse { Errors = error == null ? null : new GSData("accessToken", error) };
			if (callback != null) callback(r);
		}
	}

	/// <summary>The "postscore" event: keeps the connected player's best score.</summary>
	public class LogEventRequest_postscore
	{
		long score;

		public LogEventRequest_postscore Set_score(long value)
		{
			score = value;
			return this;
		}

		public void Send(Action<LogEventResponse> callback)
		{
			var p = GameSparksServer.Current;
			var r = new LogEventResponse();
			if (p == null) r.Errors = new GSData("authentication", "NOTAUTHORIZED");
			else if (p.Score == null || score > p.Score) {
				p.Score = score;
				p.Order = GameSparksServer.Players.Max(o => o.Order) + 1;
				GameSparksServer.Save();
			}
			if (callback != null) callback(r);
		}
	}

	/// <summary>The "leaderboard" leaderboard: the top players by best score, earliest first on a tie.</summary>
	public class LeaderboardDataRequest_leaderboard
	{
		long count = 50;

		public LeaderboardDataRequest_leaderboard SetEntryCount(long entryCount)
		{
			count = entryCount;
			return this;
		}

		public void Send(Action<LeaderboardDataResponse> callback)
		{
			var r = new LeaderboardDataResponse { Data = new List<LeaderboardData>() };
			if (GameSparksServer.Current == null) r.Errors = new GSData("authentication", "NOTAUTHORIZED");
			else {
				var ranked = GameSparksServer.Players.FindAll(p => p.Score != null);
				ranked.Sort((a, b) => a.Score != b.Score ? b.Score.Value.CompareTo(a.Score.Value) : a.Order.CompareTo(b.Order));
				for (int i = 0; i < ranked.Count && i < count; i++) {
					r.Data.Add(new LeaderboardData { Rank = i + 1, UserName = ranked[i].Name, Score = ranked[i].Score,
						ExternalIds = new GSData("FB", ranked[i].FacebookId) });
				}
			}
			if (callback != null) callback(r);
		}
	}
}
