using UnityEngine;

public class LeaderboardEntry : MonoBehaviour
{
	public string Rankstring;
	public string UserNamestring;
	public string Scorestring;
	public string facebookID;

	// The row's labels, in child order, show the rank, the name and the score.
	void Update ()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel> ();
		labels [0].text = Rankstring;
		labels [1].text = UserNamestring;
		labels [2].text = Scorestring;
	}
}
