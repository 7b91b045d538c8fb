/*
 * Projectile that loads its damage from weapon row 8. It flies horizontally at 10 units per second
 * once rightFly or leftFly is called, and destroys itself on touching an object tagged MainCamera.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class ToothController : MonoBehaviour
{
	Sounds sound;
	private bool facingLeft;
	public SimpleSQLManager db;
	public int dmg;
	
	// Use this for initialization
	void Start ()
	{
			sound = GameObject.Find ("SoundManager").GetComponent<Sounds> ();
			List<WeaponDB> wp = GameObject.Find ("GameController").GetComponent<GameController> ().db.Query<WeaponDB> ("select * from weapon where id = '8'");
			foreach (var a in wp) {
					setDmg (a.dmg);
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
			if (col.gameObject.tag == "MainCamera") {
					Destroy (gameObject);
			}
			
	}
	
	public void rightFly ()
	{
			rigidbody2D.velocity = new Vector2 (10, 0);
	}
	
	public void leftFly ()
	{
			rigidbody2D.velocity = new Vector2 (-10, 0);
	}
	
	/// <summary>
	/// Toggles facingLeft and mirrors the sprite by negating scale x. It leaves the velocity
	/// unchanged, so the direction of flight comes only from rightFly or leftFly.
	/// </summary>
	public void Flip ()
	{
			facingLeft = !facingLeft;
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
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
