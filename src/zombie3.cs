/*
 * Enemy that plays its appear sound and loads hp and damage from creep row 6 at start. While hp is
 * above 0 it walks horizontally in FixedUpdate, and once hp is 0 or less it destroys itself.
 * Touching the MainCamera-tagged object turns it around and moves it to the player's height.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class zombie3 : MonoBehaviour
{
	Sounds sound;
	public int hp, dmg;
	private PlayerController pc;
	private GameObject goPlayer;
	public bool facingRight = true;
	/// <summary>
	/// Holds the direction and speed multiplier. Flip negates it, so the velocity alternates
	/// between 11 and -11.
	/// </summary>
	private int x = 1;
	
	// Use this for initialization
	void Start ()
	{
			sound = GameObject.Find ("SoundManager").GetComponent<Sounds> ();
			sound.zomAppear.Play ();
			List<EnemyDB> enDB = GameObject.Find ("GameController").GetComponent<GameController> ().db.Query<EnemyDB> ("select * from creep where id = '6'");
			foreach (var a in enDB) {
					setDmg (a.dmg);
					setHp (a.hp);
			}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			// Refreshed every frame, but pc keeps the last player found if the tag lookup returns
			// null.
			goPlayer = GameObject.FindGameObjectWithTag ("player");
			if (goPlayer != null) {
					pc = goPlayer.GetComponent<PlayerController> ();
			}
	}
	
	void FixedUpdate ()
	{
			if (getHp () > 0) {
					// Clamping to the range -4 to 4 caps the speed at 44 units per second.
					if (x > 4)
							x = 4;
					else if (x < -4)
							x = -4;
					rigidbody2D.velocity = new Vector2 (x * 11, 0);
			} else
					Destroy (gameObject);
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
			if (col.gameObject.tag == "MainCamera") {
					Flip ();
					// Before any frame has found the player there is no height to take.
					if (pc != null) {
							transform.position = new Vector3 (transform.position.x, pc.transform.position.y, -5f);
					}
			}
	}
	
	public void Flip ()
	{
			x *= -1;
			facingRight = !facingRight;
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
	}
	
	/// <summary>
	/// The parameter x hides the direction field, so this call writes only hp.
	/// </summary>
	public void setHp (int x)
	{
			hp = x;
	}

	public int getHp ()
	{
			return hp;
	}

	public void setDmg (int x)
	{
			dmg = x;	
	}
	
	public int getDmg ()
	{
			return dmg;	
	}
}
