/*
 * Moves this camera to the player's x and y each frame, keeping its own z, and builds the level
 * from ground prefabs as the player advances. Start spawns ground1 (plus floor, item and weapon on
 * level 1) and records it in goGround. Trigger hits with tagged objects, or on level 3 the
 * PlayerController's getGroundLevel3 stage, spawn the next prefab once each, guarded by
 * arrayGround. Older segments are destroyed when an object named DiemKiemTraGround1 to 3 is hit
 * outside level 3, or deactivated on level 3 while getDelGroundLevel3 reports 1 to 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraCotroller : MonoBehaviour
{
	
	public GameObject player;
	private Vector3 st;
	
	private PlayerController pc;
	private int check;
	/// <summary>
	/// Only stored and returned through setCreated and getCreated; nothing else in this class reads
	/// it.
	/// </summary>
	private bool created;
	public GameObject ground1;
	public GameObject ground2;
	public GameObject ground3;
	public GameObject ground4;
	public GameObject ground5;
	public GameObject floor;
	public GameObject item;
	public GameObject weapon;
	/// <summary>
	/// One flag per spawn slot, all set true in Start; a slot is cleared the moment its prefab is
	/// instantiated, so each segment spawns at most once. Only slots 0 to 3 are read here.
	/// </summary>
	private bool[] arrayGround;
	/// <summary>
	/// Spawned segments in creation order, so the newest sit at the end, which the cleanup loops
	/// rely on to keep the latest ones.
	/// </summary>
	private List<GameObject> goGround;
	
	private float timer;
	
	public GameObject[] checkpoints;
	
	void Start()
	{
		goGround = new List<GameObject>();
		GameObject obj1 = Instantiate(ground1,ground1.transform.position,ground1.transform.rotation) as GameObject;
		arrayGround = new bool[5];
		// Found by the scene object name "player"; Update and OnTriggerEnter2D read level state
		// through pc, so that object must exist before the first frame.
		pc = GameObject.Find("player").GetComponent<PlayerController>();
		
		if(pc.getLevel() == 1) {
			Instantiate(floor, floor.transform.position, floor.transform.rotation);
			Instantiate(item, item.transform.position, item.transform.rotation);
			Instantiate(weapon, weapon.transform.position, weapon.transform.rotation);
			
		}
		
		// ground1's instance goes in first, so it is among the first removed by the cleanup loops.
		goGround.Add(obj1);
		st = new Vector3(Screen.width,Screen.height,0);
		for(int i=0;i<arrayGround.Length;i++)
		{
			arrayGround[i] = true;
		}
	
	}
	
	void Update()
	{
		// The camera stays where it is while pc.colli is true or getIsCamera is false.
		if(pc.colli == false && pc.getIsCamera() == true)
		{
			transform.position = new Vector3(player.transform.position.x,player.transform.position.y,transform.position.z);
		}
		
		if(pc.getLevel() == 3)
		{
			// Each level 3 stage spawns its prefab only once: stage 2 gives ground2, 3 gives
			// ground3, 4 gives ground4.
			if(pc.getGroundLevel3() == 2 && arrayGround[0] == true)
			{
				arrayGround[0] = false;
				GameObject obj1 = Instantiate(ground2,ground2.transform.position,ground2.transform.rotation) as GameObject;
				goGround.Add(obj1);
			}
			
			if(pc.getGroundLevel3() == 3 && arrayGround[1] == true)
			{
				GameObject obj2 = Instantiate(ground3,ground3.transform.position,ground3.transform.rotation) as GameObject;
				arrayGround[1] = false;
				goGround.Add(obj2);
			}
			
			if(pc.getGroundLevel3() == 4 && arrayGround[2] == true)
			{
				GameObject obj3 = Instantiate(ground4,ground4.transform.position,ground4.transform.rotation) as GameObject;
				arrayGround[2] = false;
				goGround.Add(obj3);
			}
		
			if(pc.getDelGroundLevel3() == 1 || pc.getDelGroundLevel3() == 2 || pc.getDelGroundLevel3() == 3)
			{
				// Keeps the newest two segments active and deactivates the rest; with four
				// entries, indices 0 and 1 are turned off. This repeats every frame while the
				// value stays in 1 to 3.
				for(int j=0; j < goGround.Count-2; j++)
				{
					pc.setRespawnGroundLevel3(false);
					goGround[j].SetActive(false);
				}
			}
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(pc.getLevel() != 3)
		{
			if(col.gameObject.name == "DiemKiemTraGround1" || col.gameObject.name == "DiemKiemTraGround2" || col.gameObject.name == "DiemKiemTraGround3")
			{
				// Disabling the checkpoint's collider stops it from firing this trigger again.
				col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				// Destroys every segment except the newest; with three entries, indices 0 and 1
				// go.
				for(int i=0; i< goGround.Count-1 ; i++)
				{
					Destroy(goGround[i]);	
				}	
			
			}
			if(pc.getLevel() == 1)
			{
				if(col.gameObject.name == "DiemKiemTraGround1")
				{
					// On level 1 the matching object named 1, 2 or 3 stops being a trigger and
					// becomes solid.
					GameObject.Find ("1").GetComponent<BoxCollider2D>().isTrigger = false;
					
				}
				if(col.gameObject.name == "DiemKiemTraGround2")
				{
					GameObject.Find ("2").GetComponent<BoxCollider2D>().isTrigger = false;
					
				}
				if(col.gameObject.name == "DiemKiemTraGround3")
				{
					GameObject.Find ("3").GetComponent<BoxCollider2D>().isTrigger = false;
					
				}
				
			}
		}
		pc = GameObject.Find("player").GetComponent<PlayerController>();
		if(pc.getLevel() == 1)
		{
		
			// Level 1 tags map to prefabs as ground1 to ground2, ground3 to ground3, ground4 to
			// ground4 and ground5 to ground5.
			if(col.gameObject.tag == "ground1" && arrayGround[0] == true)
			{
				
				arrayGround[0] = false;
				GameObject obj1 = Instantiate(ground2,ground2.transform.position,ground2.transform.rotation) as GameObject;
				goGround.Add(obj1);
				
			}
		
		
		
			if(col.gameObject.tag == "ground3" && arrayGround[1] == true)
			{
				
				arrayGround[1] = false;
				GameObject obj2 = Instantiate(ground3,ground3.transform.position,ground3.transform.rotation) as GameObject;
				goGround.Add(obj2);
			}
		
			if(col.gameObject.tag == "ground4" && arrayGround[2] == true)
			{
				arrayGround[2] = false;
				GameObject obj3 = Instantiate(ground4,ground4.transform.position,ground4.transform.rotation) as GameObject;
				goGround.Add(obj3);
			}
		
			if(col.gameObject.tag == "ground5" && arrayGround[3] == true)
			{
				arrayGround[3] = false;
				GameObject obj4 = Instantiate(ground5,ground5.transform.position,ground5.transform.rotation) as GameObject;
				goGround.Add(obj4);
			}
			
		}
		
		if(pc.getLevel() == 2)
		{
			
			if(col.gameObject.tag == "ground2" && arrayGround[0] == true)
			{
				arrayGround[0] = false;
				GameObject obj1 = Instantiate(ground2,ground2.transform.position,ground2.transform.rotation) as GameObject;
				goGround.Add(obj1);
				
			}
		
		
		
			if(col.gameObject.tag == "ground3" && arrayGround[1] == true)
			{
				
				arrayGround[1] = false;
				GameObject obj2 = Instantiate(ground3,ground3.transform.position,ground3.transform.rotation) as GameObject;
				goGround.Add(obj2);
			}
		
			
			
		}
		
		if(pc.getLevel() == 3)
		{
			
			
			if(col.gameObject.tag == "ground2" && arrayGround[0] == true)
			{
				arrayGround[0] = false;
				GameObject obj1 = Instantiate(ground2,ground2.transform.position,ground2.transform.rotation) as GameObject;
				goGround.Add(obj1);
				
			}
		
		
		
			if(col.gameObject.tag == "ground3" && arrayGround[1] == true)
			{
				
				arrayGround[1] = false;
				GameObject obj2 = Instantiate(ground3,ground3.transform.position,ground3.transform.rotation) as GameObject;
				goGround.Add(obj2);
			}
		
			if(col.gameObject.tag == "ground4" && arrayGround[2] == true)
			{
				arrayGround[2] = false;
				GameObject obj3 = Instantiate(ground4,ground4.transform.position,ground4.transform.rotation) as GameObject;
				goGround.Add(obj3);
			}
			
			
		}
		
	}

	/// <summary>
	/// Blinks checkpoints[0]: each pass hides it for 0.5 s then shows it for 0.5 s; after the
	/// fourth pass, about 4 s in, both checkpoints[0] and checkpoints[1] are hidden, so the array
	/// needs at least two entries.
	/// </summary>
	IEnumerator hienCheckPoint()
	{
		int check = 0;
		while(check < 4)
		{
			yield return new WaitForSeconds(0.5f);
			checkpoints[0].GetComponent<UISprite>().enabled = false;
			yield return new WaitForSeconds(0.5f);
			checkpoints[0].GetComponent<UISprite>().enabled = true;
			++check;
			if(check == 4)
			{
				checkpoints[0].GetComponent<UISprite>().enabled = false;
				checkpoints[1].GetComponent<UISprite>().enabled = false;
			}
		}
		StopCoroutine(hienCheckPoint());

	}
	
	
	public void setCreated(bool b)
	{
		created = b;
	}
	
	public bool getCreated()
	{
		return created;
	}
}
