/*
 * Thrown knife that loads its damage from weapon row 7. It spins clockwise while flying at the
 * horizontal speed set by rightFly or leftFly, and destroys itself on touching an object tagged
 * MainCamera.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class KnifeController : MonoBehaviour
{
	public int dmg;
	
	// Use this for initialization
	void Start ()
	{
			List<WeaponDB> wp = GameObject.Find ("GameController").GetComponent<GameController> ().db.Query<WeaponDB> ("select * from weapon where id = '7'");
			foreach (var a in wp) {
					setDmg (a.dmg);
			}
	}
	
	// Update is called once per frame
	void Update ()
	{
			rotationKnife ();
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
	void rotationKnife()
	{
		// Scaling by Time.deltaTime makes the spin 500 degrees per second at any frame rate.
		transform.Rotate (0,0,-500 * Time.deltaTime);
	}
	void setDmg(int x)
	{
			dmg = x;	
	}
	
	public int getDmg ()
	{
			return dmg;	
	}
}
