/*
 * Runs the level's pause and HUD behaviour. Start shows the level label, which the delay coroutine
 * hides after 3 seconds; each Update refreshes the player lookup, makes this object's collider a
 * trigger once the player collides, and lets Escape toggle Time.timeScale between 0 and 1, which
 * PauseScreen turns into showing or hiding the pause sprites and control.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleSQL;

public class GameController : MonoBehaviour
{
	private PlayerController pc;
	public GameObject pl;
	public GameObject control;
	public GameObject[] pause;
	public GameObject Ngui;
	public SimpleSQLManager db;
	public GameObject labelLevel;
	public float vol;

	private bool esc;
	
	private LV1ButtonController buttonControler;
	
	void Awake()
	{
	}
	
	void Start()
	{

		esc = false;
		vol = 0;
		labelLevel.GetComponent<UISprite>().enabled = true;
		if(PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 0)
		{
		}
		else if(PlayerPrefs.GetInt("level") == 2)
		{
			
		}
		else if(PlayerPrefs.GetInt("level") == 3)
		{
			
		}
		StartCoroutine(delay());

	}
	
	void Update()
	{
		player();
		PauseScreen();
	
		if(Input.GetKeyDown(KeyCode.Escape)) /// Nếu nhấn phím Escape thì hiện ESCMenu
        {
			// resumed stops the second check from pausing again on the same press that just
			// unpaused.
			bool resumed = false;
			if(esc)
			{
				Time.timeScale = 1;
				esc = false;
				resumed = true;
			}
			if(resumed == false)
			{	esc = true;
				Time.timeScale = 0;
			}
        }
	}
	
	void player()
	{
		pc = GameObject.Find("player").GetComponent<PlayerController>();
		
		if(pc.colli == true)
		{
			BoxCollider2D box = GetComponent<BoxCollider2D>();
			box.isTrigger = true;
			StartCoroutine(delay());
		}
	}
	
	void PauseScreen()
	{
		// With timeScale 0 and getNotPause true, neither branch runs, so the UI keeps its current
		// state.
		if(Time.timeScale == 0 && Ngui.GetComponent<LV1ButtonController>().getNotPause() == false)
		{
			for(int i=0; i<pause.Length; i++)
			{
				pause[i].GetComponent<UISprite>().enabled = true;
			}
			control.SetActive(false);
		}
		else if(Time.timeScale == 1)
		{
			control.SetActive(true);
			for(int i=0; i<pause.Length; i++)
			{
				pause[i].GetComponent<UISprite>().enabled = false;
			}
		}
			
	}
	
	
	
	IEnumerator delay()
	{
		yield return new WaitForSeconds(3);
		labelLevel.GetComponent<UISprite>().enabled = false;
		StopCoroutine(delay());
	}
	
	public List<ItemController> getItemController()
	{
		// Returns the value column of the Item row whose ID is '4', mapped onto ItemController.
		return db.Query<ItemController>("select value from Item where ID = '4'");
	}
	
	private void Level(string level)
	{
		Application.LoadLevel(level);
	}
}
