/*
 * Weapon that loads its damage from weapon row 1 at start. Attack plays chongXien from the shared
 * Sounds object and switches the animator from Idle to Attack, and Idle switches it back.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class Chong1Controller : MonoBehaviour
{
	Sounds sound;
	Animator anima;
	private int dmg;
	// Use this for initialization
	void Start ()
	{
			sound = GameObject.Find ("SoundManager").GetComponent<Sounds> ();
			// With no matching row, dmg keeps its default of 0.
			List<WeaponDB> wp = GameObject.Find ("GameController").GetComponent<GameController> ().db.Query<WeaponDB> ("select * from weapon where id = '1'");
			foreach (var a in wp) {
					setDmg (a.dmg);
			}
			anima = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void Idle ()
	{
			anima.SetBool ("Attack", false);
			anima.SetBool ("Idle", true);
	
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
			sound.chongXien.Play ();
			anima.SetBool ("Attack", true);
			anima.SetBool ("Idle", false);

	}
}
