/*
 * Menu button handlers that show or hide NGUI widgets for the level-selection group and the help
 * screen.
 */
using UnityEngine;

public class StartController : MonoBehaviour
{
	public GameObject[] playGame, thoat,chonLevel,popUpChonLv,huongdan,popupLVENG;
	bool no, yes, esc;
	// Use this for initialization
	void Start ()
	{
	

	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void chonLV ()
	{
		// Index 0 holds a UITexture and the other indices hold UISprites. Index 0 is toggled
		// inside the loop, so a one-element array changes nothing.
		for (int i=1; i<chonLevel.Length; i ++) {
			chonLevel [i].GetComponent<UISprite> ().enabled = true;
			chonLevel [0].GetComponent<UITexture> ().enabled = true;
		}
	}

	public void thoatChonLV ()
		{
		for (int i=1; i<chonLevel.Length; i ++) {
			chonLevel [i].GetComponent<UISprite> ().enabled = false;
			chonLevel [0].GetComponent<UITexture> ().enabled = false;
		}
	}
	public void OnClickHuongDan ()
	{
		
		// Every help element, starting at index 0, is a sprite.
		for (int i=0; i<huongdan.Length; i++) {
			huongdan [i].GetComponent<UISprite> ().enabled = true;
		}
		
		
	}
	
	public void OnclickThoatHuongDan ()
	{
		for (int i=0; i<huongdan.Length; i++) {
			huongdan [i].GetComponent<UISprite> ().enabled = false;
		}
	}
}
