/*
 * Weapon that loads its damage from weapon row 2 and starts idle with a trigger collider. On the
 * first frame that PlayerController.getPosChong returns true, it switches the animator to Attack
 * and makes the box collider solid. The attacked flag keeps this from running again, so the switch
 * happens once per instance.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class Chong2Controller : MonoBehaviour
{
	Animator anima;
	
	private int dmg;
	private bool attacked;
	private PlayerController pc;
	// Use this for initialization
	void Start ()
	{
		
			List<WeaponDB> wp = GameObject.Find ("GameController").GetComponent<GameController> ().db.Query<WeaponDB> ("select * from weapon where id = '2'");
			foreach (var a in wp) {
					setDmg (a.dmg);
			}
			attacked = false;
			anima = GetComponent<Animator> ();
			anima.SetBool ("Idle", true);
			pc = GameObject.Find ("player").GetComponent<PlayerController> ();
			// Starting as a trigger lets other bodies pass through until the attack makes the
			// collider solid.
			GetComponent<BoxCollider2D> ().isTrigger = true;

	}
	
	// Update is called once per frame
	void Update ()
	{
			if(pc.getPosChong() && !attacked)
			{
				attacked = true;
				anima.SetBool ("Attack",true);
				anima.SetBool ("Idle",false);
				GetComponent<BoxCollider2D>().isTrigger = false;
				GetComponent<BoxCollider2D>().isTrigger = false;
			}
			
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
			if (col.gameObject.tag == "player"&& !attacked) {
					
			}
	}
	
	void Idle2 ()
	{
			anima.SetBool ("Idle2", true);
			anima.SetBool ("Attack", false);
	
	}
	
	void setDmg (int x)
	{
			dmg = x;	
	}
	
	public int getDmg ()
	{
			return dmg;	
	}
	
	public void Attack ()
	{
			anima.SetBool ("Idle", false);
	}
}
