/*
 * Projectile that loads its damage from weapon row 6. Every frame it sets its velocity to 10 units
 * per second toward the side that the Trum component on TrumCuoi faces, so it reverses mid-flight
 * if that facing changes. It is destroyed on touching the object named pos4Zombie.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class dan_sk3 : MonoBehaviour
{
	
	private int dmg;
	private GameObject goTrum;
	
	// Use this for initialization
	void Start ()
	{
			goTrum = GameObject.Find ("TrumCuoi");
			List<WeaponDB> wp = GameObject.Find ("GameController").GetComponent<GameController> ().db.Query<WeaponDB> ("select * from weapon where id = '6'");
			foreach (var a in wp) {
					setDmg (a.dmg);
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
			if (goTrum.GetComponent<Trum> ().getFacingLeft ())
					flyLeft ();
			else
					flyRight ();
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
			if (col.gameObject.name == "pos4Zombie") {
					Destroy (gameObject);
			}
			
	}
	
	public void flyRight ()
	{
			rigidbody2D.velocity = new Vector2 (10, 0);
	}
	
	public void flyLeft ()
	{
			rigidbody2D.velocity = new Vector2 (-10, 0);
	}
	
	void setDmg (int x)
	{
			dmg = x;	
	}
	
	public int getDmg ()
	{
			return dmg;	
	}
}
