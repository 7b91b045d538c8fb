/*
 * On press, loads the scene named lv plus the level preference; for example, level 3 loads lv3.
 */
using UnityEngine;
using SimpleSQL;

public class replayButton : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
			Debug.Log ("aa");
	}
	
	void OnPress ()
	{
			Debug.Log ("aa");
			Application.LoadLevel ("lv" + PlayerPrefs.GetInt ("level"));
	}
}   
