/*
 * Rebuilds an on-screen top-ten leaderboard. GetLeaderboard first destroys the rows it made on the
 * last call, then sends a GameSparks request for ten entries. When the response arrives, it adds
 * one prefab row per entry under the grid and fills that row's rank, name, score and Facebook id.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSparks.Api.Responses;
using GameSparks.Api.Requests;

public class Leaderboard : MonoBehaviour 
{
	public GameObject LeaderboardEntryPrefab;
	public UIGrid leaderboardGrid;
	/// <summary>
	/// Rows show up here only once the asynchronous response arrives, so a call made before that
	/// finds nothing to destroy.
	/// </summary>
	public List<GameObject> entries = new List<GameObject>();
	// Use this for initialization
	void Start () 
	{	

	}
	
	public void GetLeaderboard()
	{
		for (int i = 0; i < entries.Count; i++)
		{
			Destroy(entries[i]);
		}
		entries.Clear();
		new LeaderboardDataRequest_leaderboard()
			.SetEntryCount(10)
			.Send((response) => {
				foreach(var entry in response.Data)
				{
					GameObject leaderboardEntry = NGUITools.AddChild(leaderboardGrid.gameObject, LeaderboardEntryPrefab);
					
					leaderboardEntry.GetComponent<LeaderboardEntry>().Rankstring = entry.Rank.ToString();
					leaderboardEntry.GetComponent<LeaderboardEntry>().UserNamestring = entry.UserName.ToString();
					leaderboardEntry.GetComponent<LeaderboardEntry>().Scorestring = entry.GetNumberValue("score").ToString();
					leaderboardEntry.GetComponent<LeaderboardEntry>().facebookID = entry.ExternalIds.GetString("FB");
					entries.Add(leaderboardEntry);
					leaderboardGrid.Reposition();
				}
				
			});
	}
}
