/*
 * Thrown rock that loads its damage from weapon row 4. Each frame it checks for ground with a
 * circle of radius 1 at groundCheck against the whatIsGround layers. It disables its
 * CircleCollider2D while grounded and enables it again once airborne. nemXien pushes it forward
 * and up in the player's facing direction, and nemThangDung pushes it straight up.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class RockController : MonoBehaviour
{
	public CircleCollider2D cc;
	private int dmg;
	private bool facingright;
	private PlayerController pc;
	public LayerMask whatIsGround;
	public Transform groundCheck;
	public bool grounded;
	public SimpleSQLManager db;
	public Weapons we;
	private float groundRadius = 1f;
	
	// Use this for initialization
	void Start ()
	{
			List<WeaponDB> wp = GameObject.Find ("GameController").GetComponent<GameController> ().db.Query<WeaponDB> ("select * from weapon where id = '4'");
			foreach (var a in wp) {
					setDmg (a.dmg);
			}
			cc = GetComponent<CircleCollider2D> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
			grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround);
			checkGround ();
	
	}

	public void nemXien ()
	{
			pc = GameObject.Find ("player").GetComponent<PlayerController> ();
			// The horizontal force of 2500 becomes -2500 when the player faces left; the upward
			// 600 stays the same.
			if (pc.facingRight) {
					rigidbody2D.AddForce (new Vector2 (2500, 600));
			} else
					rigidbody2D.AddForce (new Vector2 (-2500, 600));
	}

	public void nemThangDung ()
	{
			rigidbody2D.AddForce (new Vector2 (0, 1500));
	}
	
	void checkGround ()
	{
			if (grounded) {
					gameObject.GetComponent<CircleCollider2D> ().enabled = false;
			} else
					gameObject.GetComponent<CircleCollider2D> ().enabled = true;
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
